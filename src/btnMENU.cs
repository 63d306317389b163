/*
 * Click handler that unpauses time and returns to scene 0.
 */
using UnityEngine;

[System.Serializable]
public class btnMENU : MonoBehaviour {
public void OnClick () {
Time.timeScale=1;
Application.LoadLevel(0);
}
}
