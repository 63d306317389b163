/*
 * Click handler that unpauses time and loads the next scene by build index.
 */
using UnityEngine;

[System.Serializable]
public class btnContinue : MonoBehaviour {
public void OnClick () {
Time.timeScale=1;
Application.LoadLevel(Application.loadedLevel+1);
}
}
