/// <summary>
/// Tracks how many red, green and yellow objects remain in the current scene and ends the level
/// when all three counts reach zero. OnLevelWasLoaded sets the counts from the build index, and
/// Update checks them every frame. When they are all zero, levelComplete saves unlock progress to
/// PlayerPrefs, pauses time and swaps the NGUI panels, or returns to scene 0 after the last level.
/// Start clears the pause and the clear flag, and OnGUI draws LevelText while showClear is set.
/// </summary>
[System.Serializable]
public class game : UnityEngine.MonoBehaviour {

    /// <summary>
    /// Static, so one count is shared by every instance and outlives scene loads.
    /// </summary>
    public static int redObj;

    public static int greenObj;

    public static int yellowObj;

    public static bool levelClear;

    public bool    showClear;

    public UnityEngine.GameObject  goCleared;

    public UnityEngine.GameObject  goMain;

    public UnityEngine.Texture2D   LevelText;

    public void Update()
    {
        if (redObj == 0 &&
            greenObj == 0 &&
                yellowObj == 0)
                    levelComplete();
    }

    public void Start()
    {
        // Undoes the pause and the clear from levelComplete when a scene is loaded again.
        UnityEngine.Time.timeScale = 1;
        levelClear = false;
    }

    public void OnGUI()
    {

        // The texture is centred: on a 1920x1080 screen a 512x256 texture starts at x 960-256=704
        // and y 540-128=412.
        if (showClear == true)
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - LevelText.width / 2, UnityEngine.Screen.height * 0.5f - LevelText.height / 2, LevelText.width, LevelText.height), LevelText);
    }

    public void OnLevelWasLoaded(int level)
    {
        // The level is the loaded build index. Indices outside 1 to 10, such as the menu at 0,
        // keep the previous counts; for example, level 4 gives 3 red, 3 green and 2 yellow.
        if (level == 1)
        {
            game.redObj=0;
            
            game.greenObj=1;
            
            game.yellowObj=1;
        }
        if (level == 2)
        {
            game.redObj=1;
            
            game.greenObj=1;
            
            game.yellowObj=2;
        }
        if (level == 3)
        {
            game.redObj=2;
            
            game.greenObj=2;
            
            game.yellowObj=2;
        }
        if (level == 4)
        {
            game.redObj=3;
            
            game.greenObj=3;
            
            game.yellowObj=2;
        }
        if (level == 5)
        {
            game.redObj=4;
            
            game.greenObj=2;
            
            game.yellowObj=3;
        }
        if (level == 6)
        {
            game.redObj=5;
            
            game.greenObj=3;
            
            game.yellowObj=3;
        }
        if (level == 7)
        {
            game.redObj=5;
            
            game.greenObj=3;
            
            game.yellowObj=4;
        }
        if (level == 8)
        {
            game.redObj=5;
            
            game.greenObj=3;
            
            game.yellowObj=5;
        }
        if (level == 9)
        {
            game.redObj=6;
            
            game.greenObj=3;
            
            game.yellowObj=5;
        }
        if (level == 10)
        {
            game.redObj=6;
            
            game.greenObj=5;
            
            game.yellowObj=5;
        }
    }

    public void levelComplete()
    {
        // Saves the build index after the current scene as unlocked, so finishing scene 3 stores
        // 4, unless a higher level is already unlocked; scene 0 is the menu.
        int nextLevel = UnityEngine.Application.loadedLevel+1;
        // GetInt returns 0 for a missing key, so the first clear always saves.
        if (nextLevel > UnityEngine.PlayerPrefs.GetInt("Unlocker"))
            UnityEngine.PlayerPrefs.SetInt("Unlocker", nextLevel);
        levelClear = true;
        UnityEngine.Time.timeScale = 0;
        // A nextLevel of 11 means scene 10 was cleared.
        if (nextLevel < 11)
        {
            NGUITools.SetActive(goCleared, true);
            NGUITools.SetActive(goMain, false);
        }
        else
        {
            // The time scale is restored before loading, so the menu doesn't open paused.
            UnityEngine.Time.timeScale = 1;
            UnityEngine.Application.LoadLevel(0);
        }
    }
}
