/*
 * Click handler toggling Time.timeScale between 0 and 1; any other scale becomes 1.
 */
using UnityEngine;

[System.Serializable]
public class btnPause : MonoBehaviour {
 public void OnClick (){
	if(Time.timeScale==1)Time.timeScale=0;
	else Time.timeScale=1;

}
}
