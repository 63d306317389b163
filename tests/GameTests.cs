/*
 * These tests drive the game scripts through Host.Build and Host.Do against the shared static
 * engine. They check unlocking, level clearing, driving, fork travel, pickup, zone counting, HUD
 * counts, saved progress, buttons and GUI drawing. Every test except the first starts with Open,
 * which wipes progress and input, resets the time scale and loads a scene. Each Do command then
 * also runs at least one frame, so the frame counts below include one frame per command. Because
 * scene, input, time and PlayerPrefs are static, tests can't run in parallel.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	// Loads a scene as the example does, with no progress saved and no input held.
	static void Open(int level) {
		// Deleting the progress file first keeps progress saved by an earlier test or run from
		// changing what unlocks.
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Input.keys.Clear();
		Time.timeScale = 1;
		Engine.build = Host.Build;
		Engine.Load(level);
	}

	/// <summary>
	/// GameObject.Find sees only active objects, so asking for a hidden one gives a
	/// NullReferenceException.
	/// </summary>
	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// Host.Do's answer is dropped, so a mistyped command shows up only as a failed assert.
	/// </summary>
	static void Do(params string[] commands) { foreach (var c in commands) Host.Do(c); }

	[Fact]
	public void PauseButtonTogglesTime() {
		// There is no Open here, so the time scale is reset by hand. OnClick is sent directly,
		// without running frames.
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
		// Application.LoadLevel only marks a level as pending, and Engine.Frame loads it after
		// OnGUI, inside the same command.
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
		// Time runs again, yet the drive gives no torque while game.levelClear holds.
		Time.timeScale = 1;
		Do("axis Vertical 1");
		Assert.Equal(0, Get<WheelCollider>("leftWheel").motorTorque);
		// The send's frame loads level 2, and "frames 1" runs that level's first frame.
		Do("send btnContinue OnClick", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(600, Get<WheelCollider>("leftWheel").motorTorque);
		// Clearing level 2 with 6 already saved must not lower the saved progress.
		PlayerPrefs.SetInt("Unlocker", 6);
		game.redObj = game.greenObj = game.yellowObj = 0;
		Do("frames 1");
		Assert.Equal(6, PlayerPrefs.GetInt("Unlocker"));
	}

	[Fact]
	public void ClearingTheLastLevelReturnsToTheRunningMenu() {
		Open(10);
		// Zero counts make level 10 count as cleared on the next frame.
		game.redObj = game.greenObj = game.yellowObj = 0;
		Do("frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(11, PlayerPrefs.GetInt("Unlocker"));
	}

	[Fact]
	public void DriveTorqueBrakesAndSteering() {
		Open(1);
		Do("axis Vertical 0.5", "axis Horizontal 1");
		foreach (var wheel in new[] { "leftWheel", "rightWheel", "FLWheel", "FRWheel" })
			Assert.Equal(300, Get<WheelCollider>(wheel).motorTorque);
		var left = Get<WheelCollider>("leftWheel");
		Assert.Equal(0, left.brakeTorque);
		Assert.Equal(-30, Get<WheelCollider>("rightWheel").steerAngle);
		Assert.Equal(-30, Get<Transform>("BLW").localEulerAngles.y);
		Assert.Equal(-30, Get<Transform>("BRW").localEulerAngles.y);
		// "rpm 111" runs a frame itself, so the brake has built for 10 frames when it reaches 160.
		Do("rpm 111", "frames 9");
		Assert.Equal(0, left.motorTorque);
		Assert.Equal(160, left.brakeTorque, 3);
		Do("frames 100");
		Assert.Equal(1008, left.brakeTorque, 3);
		Do("rpm 0", "key Space down");
		Assert.Equal(1000, left.brakeTorque);
	}

	[Fact]
	public void ForksRiseBeforeTheExtensionAndLowerAfterIt() {
		Open(1);
		var forks = Get<Transform>("forks");
		var ext = Get<Transform>("ext");
		// The key command plus 699 frames make 700 frames, raising the forks 0.49 from 0.2, or
		// 0.0007 a frame. After the forks stop at 0.75, ext rises by the same step.
		Do("key U down", "frames 699");
		Assert.Equal(0.69f, forks.localPosition.y, 3);
		Assert.Equal(0.5f, ext.localPosition.y);
		Do("frames 200");
		Assert.Equal(0.75f, forks.localPosition.y, 3);
		Assert.Equal(0.58f, ext.localPosition.y, 3);
		// 100 frames with J held lower ext by 0.07 while the forks stay put.
		Do("key U up", "key J down", "frames 99");
		Assert.Equal(0.75f, forks.localPosition.y, 3);
		Assert.Equal(0.51f, ext.localPosition.y, 3);
		Do("key J up", "send forks DBdown", "frames 1000", "send forks DBup");
		Assert.Equal(0.2f, forks.localPosition.y, 2);
		Assert.Equal(0.5f, ext.localPosition.y, 2);
		float rest = forks.localPosition.y;
		// Ten frames (the send's frame plus 9) at 0.0007 give 0.007. UBup stops the rise before
		// the next 9 frames.
		Do("send forks UBdown", "frames 9", "send forks UBup", "frames 9");
		Assert.Equal(rest + 0.007f, forks.localPosition.y, 4);
	}

	[Fact]
	public void ForksCarryOnlyLiftablePallets() {
		Open(1);
		// Only the Liftable pallet is carried. block1 is a load, not a pallet, so it stays. 100
		// frames lift the crate from 0.5 to 0.57.
		Do("touch forks crate1Pallet", "touch forks block1", "key U down", "frames 99");
		Assert.Equal(0.57f, Get<Transform>("crate1").position.y, 3);
		Assert.Equal(0.5f, Get<Transform>("block1").position.y);
	}

	[Fact]
	public void ZonesCountTheirOwnLoadsDownToZero() {
		Open(2);
		// The crate zone ignores a block. Level 2's yellow count is 2, so one delivery leaves 1.
		Do("enter crateZone block1");
		Assert.NotNull(GameObject.Find("block1"));
		Do("enter blockZone block1");
		Assert.Null(GameObject.Find("block1"));
		Assert.Equal(1, game.yellowObj);
		Assert.Equal(1, Get<trigger>("blockZone").objectNo);
		Assert.True(Get<Renderer>("blockZone").enabled);
		// The text shows at 46 frames (0.92 s) and is gone by 51 frames (1.02 s), at 0.02 s a
		// frame.
		Do("frames 45");
		Assert.Equal("Delivered!", Get<UILabel>("lblDel").text);
		Do("frames 5");
		Assert.Equal("", Get<UILabel>("lblDel").text);
		// With the zone already at 0, a delivery hides its renderer but still lowers greenObj from
		// 2 to 1.
		Get<trigger>("crateZone").objectNo = 0;
		Do("enter crateZone crate1");
		Assert.Null(GameObject.Find("crate1"));
		Assert.Equal(1, game.greenObj);
		Assert.False(Get<Renderer>("crateZone").enabled);
	}

	[Fact]
	public void HudShowsEachLevelsCounts() {
		// Each string gives the red, green and yellow counts for levels 1 to 10.
		var counts = new[] { "011", "112", "222", "332", "423", "533", "534", "535", "635", "655" };
		for (int level = 1; level <= 10; level++) {
			Open(level);
			Do("frames 1");
			Assert.Equal("= " + counts[level - 1][0], Get<UILabel>("lblRed").text);
			Assert.Equal("= " + counts[level - 1][1], Get<UILabel>("lblGreen").text);
			Assert.Equal("= " + counts[level - 1][2], Get<UILabel>("lblYellow").text);
		}
	}

	[Fact]
	public void ProgressStartsAtOneKeepsMoreAndResetsToOne() {
		Open(0);
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocker"));
		PlayerPrefs.SetInt("Unlocker", 5);
		Engine.Load(0);
		Assert.Equal(5, PlayerPrefs.GetInt("Unlocker"));
		// Showing Reset starts its script on the command's frame.
		Do("show Reset");
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocker"));
	}

	[Fact]
	public void ButtonsResumeRestartAndLeave() {
		Open(3);
		Do("send btnPause OnClick", "send btnResume OnClick");
		Assert.Equal(1, Time.timeScale);
		Do("enter crateZone crate1", "send btnPause OnClick", "send btnRestart OnClick");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(2, game.greenObj);
		Assert.Equal(1, Time.timeScale);
		Do("send btnPause OnClick", "send btnMENU OnClick");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MoreGamesTitleAndResetButtons() {
		Open(0);
		Do("send MoreGames OnClick");
		Assert.Equal("http://games.example/", Application.url);
		Assert.Contains("label (20, -20, 720, 540)", GUI.drawn);
		Open(2);
		// A click lands only in a button's rectangle and counts for one frame.
		Do("click 10 10");
		Assert.Equal("market://search?q=pub:Sample+Studio", Application.url);
		// greenObj back at 1 shows that the click at (750, 10) undid the delivery that had taken
		// it to 0.
		Do("enter crateZone crate1", "click 750 10");
		Assert.Equal(1, game.greenObj);
	}

	[Fact]
	public void BoardsPistonsDampingAndClearText() {
		Open(1);
		// One frame brings the vertical speed from 10 to 9.9.
		Do("vy 10");
		Assert.Equal(9.9f, Get<Rigidbody>("forklift").velocity.y, 4);
		Assert.Equal("(-6.1584, -1.6188, 0)", Get<Transform>("bord1").position.ToString());
		Assert.Equal("(6.1584, -1.6188, 0)", Get<Transform>("bord2").position.ToString());
		var piston = Get<Transform>("piston");
		float before = piston.localEulerAngles.x;
		Do("key U down", "frames 99");
		Assert.True(piston.localEulerAngles.x < before);
		// piston2's x angle stays 180 minus piston's.
		Assert.Equal(180 - piston.localEulerAngles.x, Get<Transform>("piston2").localEulerAngles.x, 3);
		Get<game>("game").showClear = true;
		Do("frames 1");
		// The label size matches the 200 by 100 LevelText texture.
		Assert.Contains("label (300, 250, 200, 100)", GUI.drawn);
	}
}
