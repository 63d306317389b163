/*
 * Sets the saved Unlocker value to 1 whenever the object starts.
 */
using UnityEngine;

[System.Serializable]
public class LevelUnlocker : MonoBehaviour {
public void Start () {
PlayerPrefs.SetInt("Unlocker",1);
}

public void Update () {
}
}
