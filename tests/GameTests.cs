using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	// Loads a scene as the example does, with no progress saved and no input held.
	static void Open(int level) {
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Input.keys.Clear();
		Time.timeScale = 1;
		Engine.build = Host.Build;
		Engine.Load(level);
	}

	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	static void Do(params string[] commands) { foreach (var c in commands) Host.Do(c); }

	[Fact]
	public void PauseButtonTogglesTime() {
		Time.timeScale = 1;
		var button = new GameObject("btnPause");
		button.AddComponent<btnPause>();
		button.SendMessage("OnClick");
		Assert.Equal(0, Time.timeScale);
		button.SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelSelectOpensOnlyUnlockedLevels() {
		Open(0);
		Do("frames 1");
		Assert.Equal("1", Get<UILabel>("Level1Label").text);
		Assert.Equal("", Get<UILabel>("Level2Label").text);
		Assert.Equal("Level Locked 1", Get<UISprite>("Level2Label").spriteName);
		Do("send Level2 OnClick");
		Assert.Equal(0, Application.loadedLevel);
		Do("send Level1 OnClick");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal((0, 1, 1), (game.redObj, game.greenObj, game.yellowObj));
	}

	[Fact]
	public void ClearingALevelStopsItAndContinueDrivesTheNext() {
		Open(1);
		Do("enter crateZone crate1", "enter blockZone block1");
		Assert.True(game.levelClear);
		Assert.Equal(2, PlayerPrefs.GetInt("Unlocker"));
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("goCleared"));
		Assert.Null(GameObject.Find("goMain"));
		Time.timeScale = 1;
		Do("axis Vertical 1");
		Assert.Equal(0, Get<WheelCollider>("leftWheel").motorTorque);
		Do("send btnContinue OnClick", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(600, Get<WheelCollider>("leftWheel").motorTorque);
	}

	[Fact]
	public void ClearingTheLastLevelReturnsToTheRunningMenu() {
		Open(10);
		game.redObj = game.greenObj = game.yellowObj = 0;
		Do("frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(11, PlayerPrefs.GetInt("Unlocker"));
	}
}
