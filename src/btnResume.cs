/*
 * Click handler that resumes play by setting Time.timeScale back to 1.
 */
using UnityEngine;

[System.Serializable]
public class btnResume : MonoBehaviour {
public void OnClick () {
Time.timeScale=1;
}
}
