/*
 * Immediate-mode GUI overlay drawn with a custom skin: it shows the title texture on scene 0, and
 * on later scenes two buttons, one opening a market search link and one reloading the current
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class backgroundNgui : MonoBehaviour {
public Texture2D GoogleLogo;
public Texture2D Title;

public GUISkin CustGUI;

public void OnGUI () {
GUI.skin = CustGUI;

 if(Application.loadedLevel == 0)
 		{
GUI.Label (new Rect (Screen.width*0.025f, -20,Screen.width*0.9f,Screen.height*0.9f), Title);
		}

 if(Application.loadedLevel > 0)
		{
		// Both buttons are sized from half of GoogleLogo's pixel size, so that texture must be
		// assigned even though only text is drawn.
		if(GUI.Button (new Rect (0,0,GoogleLogo.width*0.5f,GoogleLogo.height*0.5f), "More Games"))Application.OpenURL ("market://search?q=pub:Sample+Studio");
		if(GUI.Button (new Rect (Screen.width -GoogleLogo.width*0.5f,0,GoogleLogo.width*0.5f,GoogleLogo.height*0.5f), "reset")) Application.LoadLevel(Application.loadedLevel);

		}
}
}
