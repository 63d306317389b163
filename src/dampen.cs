using UnityEngine;

[System.Serializable]
public class DampenTest : MonoBehaviour {
public float damp = 0.01f;

public void FixedUpdate () {
Vector3 velocity = rigidbody.velocity;
// Each physics step keeps 1-damp of the vertical speed; 0.01 removes 1% per step.
velocity.y=rigidbody.velocity.y*(1-damp);
rigidbody.velocity = velocity;
}
}
