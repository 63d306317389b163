/*
 * Turns this object every frame so its forward axis points at t.
 */
using UnityEngine;

[System.Serializable]
public class piston : MonoBehaviour {
 public Transform t;

public void Update () {

		transform.LookAt (t);
}
}
