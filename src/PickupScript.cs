/*
 * Reparents any colliding object tagged Liftable under this object, so it moves along.
 */
using UnityEngine;

[System.Serializable]
public class PickupScript : MonoBehaviour {
public void OnCollisionEnter (Collision other) {

if (other.gameObject.tag == "Liftable"){
other.transform.parent = transform;
}
}
}
