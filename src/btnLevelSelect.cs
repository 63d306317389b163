/*
 * Level select button that compares its levelNo with the saved Unlocker value, shows either the
 * number or a locked sprite, and loads that scene on click only when unlocked.
 */
using UnityEngine;

[System.Serializable]
public class btnLevelSelect : MonoBehaviour {
public int levelNo;
public int Unlocked;

public void Start () {
// Read only at start, so unlocks saved later show after a reload.
Unlocked = PlayerPrefs.GetInt("Unlocker");
}

public void Update () {
	if(Unlocked < levelNo)
		{
		UILabel label = gameObject.GetComponentInChildren<UILabel>();
		UISprite sprite = gameObject.GetComponentInChildren<UISprite>();

		label.text = string.Empty;
		sprite.spriteName = "Level Locked 1";
		}
	else
		{
		UILabel label = gameObject.GetComponentInChildren<UILabel>();
		label.text = "" + levelNo;
		}
}

public void OnClick ()
	{
		if(Unlocked >= levelNo)Application.LoadLevel(levelNo);
	}
}
