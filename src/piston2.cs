/*
 * Aims at t each frame, then flips 180 degrees about local X, so its back faces t.
 */
using UnityEngine;

[System.Serializable]
public class piston2 : MonoBehaviour {
public Transform t;

public void Update () {

		transform.LookAt (t);
		transform.Rotate(180,0,0,Space.Self);
}
}
