/*
 * On start, sets Unlocker to 1 when it is missing or zero.
 */
using UnityEngine;

[System.Serializable]
public class PPMGMT : MonoBehaviour {
public void Start () {

if(PlayerPrefs.GetInt("Unlocker") == 0)
	{
	PlayerPrefs.SetInt("Unlocker",1);
	}
}
}
