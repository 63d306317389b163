// Stand-in for NGUI, which no registry serves: the label, the sprite and SetActive, as the scripts call them.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }

public class UISprite : MonoBehaviour { public string spriteName = ""; }

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
