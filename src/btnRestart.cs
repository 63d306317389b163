/*
 * Click handler that unpauses time and reloads the current scene.
 */
using UnityEngine;

[System.Serializable]
public class btnRestart : MonoBehaviour {
public void OnClick () {
Time.timeScale=1;
Application.LoadLevel(Application.loadedLevel);
}
}
