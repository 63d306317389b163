/*
 * At start, places this object at the bottom-left (type 1) or bottom-right (type 2) screen corner,
 * 8 units in front of the main camera; other types stay put.
 */
using UnityEngine;

[System.Serializable]
public class bord : MonoBehaviour {
public int type;
private Camera cam;

public void Start () {
cam=GameObject.FindGameObjectWithTag("MainCamera").camera;
if (type==1) transform.position=cam.ScreenToWorldPoint(new Vector3(0,0,8.0f));
else if (type==2) transform.position=cam.ScreenToWorldPoint(new Vector3(Screen.width,0,8.0f));
}
}
