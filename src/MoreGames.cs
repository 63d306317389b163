/*
 * Click handler that opens a fixed web address through Application.OpenURL.
 */
using UnityEngine;

[System.Serializable]
public class MoreGames : MonoBehaviour {
public void OnClick ()
	{
		Application.OpenURL ("http://games.example/");
	}
}
