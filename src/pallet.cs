/*
 * Its FixedUpdate callback runs every physics step but performs no work.
 */
using UnityEngine;

[System.Serializable]
public class pallet : MonoBehaviour {
public void FixedUpdate () {

}
}
