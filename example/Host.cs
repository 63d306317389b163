// The start: a console host doing the engine's part. It builds the menu (scene 0) and the ten levels
// with the real scripts, reads one command a line, runs frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Engine.build has to be set before Engine.Load, because Load clears the scene and calls it to
	/// fill the scene again. Each later input line runs one command until ReadLine returns null at
	/// the end of input.
	/// </summary>
	public static void Main() {
		Engine.build = Build;
		Engine.Load(0);
		Console.WriteLine(Show());
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Do(line));
	}

	/// <summary>
	/// Engine.Load calls this after it empties Engine.scene, and each GameObject constructor adds
	/// itself to that list. Level 0 gets the menu and returns early. Any other level gets the HUD,
	/// the forklift and one zone per load type, with pallets counted by the game's static counts.
	/// </summary>
	public static void Build(int level) {
		// The camera has no parent, so (0, 3, -8) is also its world position, and every scene has
		// one.
		Make("camera", null, 0, 3, -8).AddComponent<Camera>().gameObject.tag = "MainCamera";
		if (level == 0) Add<PPMGMT>("PPMGMT");
		var background = Add<backgroundNgui>("backgroundNgui");
		background.GoogleLogo = new Texture2D(200, 100);
		background.Title = new Texture2D(720, 540);
		background.CustGUI = new GUISkin();
		if (level == 0) {
			for (int i = 1; i <= 10; i++) {
				var button = Add<btnLevelSelect>("Level" + i);
				button.levelNo = i;
				var label = Make("Level" + i + "Label", button.gameObject);
				label.AddComponent<UILabel>();
				label.AddComponent<UISprite>().spriteName = "Level";
			}
			Add<MoreGames>("MoreGames");
			Add<LevelUnlocker>("Reset").gameObject.SetActive(false);
			return;
		}
		// Engine.Load sends OnLevelWasLoaded again only after Build returns, so this direct call
		// is what makes the counts ready in time.
		var main = Add<game>("game");
		main.OnLevelWasLoaded(level); // sets this level's counts, read below
		main.LevelText = new Texture2D(200, 100);
		main.goMain = Make("goMain");
		main.goCleared = Make("goCleared");
		Add<UILabel>("lblDel", main.goMain);
		foreach (var type in new[] { "Red", "Green", "Yellow" }) {
			var objective = Add<lblObjectives>("lbl" + type, main.goMain);
			objective.objType = type;
			objective.gameObject.AddComponent<UILabel>();
		}
		Add<btnPause>("btnPause", main.goMain);
		Add<btnResume>("btnResume", main.goMain);
		Add<btnRestart>("btnRestart", main.goMain);
		Add<btnMENU>("btnMENU", main.goMain);
		Add<btnContinue>("btnContinue", main.goCleared);
		Add<btnRestart>("btnRestart", main.goCleared);
		Add<btnMENU>("btnMENU", main.goCleared);
		// Hiding goCleared makes all its buttons inactive in the hierarchy. Engine then skips
		// their scripts and Host.Find refuses them until the panel is shown.
		main.goCleared.SetActive(false);

		// The forks are a child of ext, so raising ext carries the forks' world position with it.
		// BLW and BRW sit where the rear wheel colliders sit.
		var lift = Make("forklift");
		lift.AddComponent<Rigidbody>();
		lift.AddComponent<DampenTest>();
		var drive = lift.AddComponent<drive>();
		drive.sAngle = 30;
		drive.bForce = 1000;
		drive.leftWheel = Add<WheelCollider>("leftWheel", lift, -1, 0, -1);
		drive.rightWheel = Add<WheelCollider>("rightWheel", lift, 1, 0, -1);
		drive.FLWheel = Add<WheelCollider>("FLWheel", lift, -1, 0, 1);
		drive.FRWheel = Add<WheelCollider>("FRWheel", lift, 1, 0, 1);
		drive.BLW = Make("BLW", lift, -1, 0, -1).transform;
		drive.BRW = Make("BRW", lift, 1, 0, -1).transform;
		var ext = Make("ext", lift, 0, 0.5f, 1.2f);
		var forks = Make("forks", ext, 0, 0.2f, 0.3f);
		forks.AddComponent<fork>().ext = ext;
		forks.AddComponent<PickupScript>();
		var piston = Add<piston>("piston", lift, 0, 0.2f, 0.5f);
		var piston2 = Add<piston2>("piston2", forks, 0, 0.5f, -0.2f);
		// The two pistons hold each other's transform.
		piston.t = piston2.transform;
		piston2.t = piston.transform;
		Add<bord>("bord1").type = 1;
		Add<bord>("bord2").type = 2;

		string[] types = { "barrel", "crate", "block" };
		// This array lines up with types by index: barrel goes with redObj, crate with greenObj
		// and block with yellowObj. A count of 0 still makes the zone but no pallets.
		int[] counts = { game.redObj, game.greenObj, game.yellowObj };
		for (int t = 0; t < 3; t++) {
			// Zones stand at x = -8, 0 and 8, all at z = 20.
			var zone = Add<trigger>(types[t] + "Zone", null, 8 * t - 8, 0, 20);
			zone.type = types[t];
			zone.objectNo = counts[t];
			zone.gameObject.AddComponent<Renderer>();
			for (int i = 1; i <= counts[t]; i++) {
				// For example, crate1Pallet (t = 1, i = 1) sits at x = 8 - 10 + 2 = 0, z = 6. Its
				// load is a child 0.5 higher, tagged with the type name, while the pallet itself
				// carries the Liftable tag.
				var holder = Add<pallet>(types[t] + i + "Pallet", null, 8 * t - 10 + 2 * i, 0, 6);
				holder.gameObject.tag = "Liftable";
				Add<Collider>(types[t] + i, holder.gameObject, 0, 0.5f, 0).gameObject.tag = types[t];
			}
		}
	}

	/// <summary>
	/// The parent is set while the object is still at the origin, and localPosition is written
	/// after that. So x, y and z are offsets from the parent, or world coordinates when there is no
	/// parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new() {
		return Make(name, parent, x, y, z).AddComponent<T>();
	}

	// Runs one command and its frames, and answers what the screen shows, or what is wrong.
	public static string Do(string line) {
		// RemoveEmptyEntries lets repeated spaces pass. An empty line has no word[0], so the
		// IndexOutOfRangeException is caught below.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every command except "frames N" runs one frame; "frames 0" runs none and just shows the
		// screen.
		int frames = 1;
		try {
			// Errors are caught only as ArgumentException (an unknown key name, or Find failing),
			// FormatException (a bad number) or IndexOutOfRangeException (a missing word). Other
			// exceptions propagate.
			switch (word[0]) {
			case "frames": frames = int.Parse(word[1]); break;
			// An axis keeps its value until it is set again, and Input.GetAxis gives 0 for a name
			// never set.
			case "axis": Input.axes[word[1]] = Number(word[2]); break;
			case "key":
				var key = Enum.Parse<KeyCode>(word[1]);
				// A key stays held across commands until "key K up" removes it.
				if (word[2] == "down") Input.keys.Add(key);
				else if (word[2] == "up") Input.keys.Remove(key);
				else return "down or up, not " + word[2];
				break;
			case "send": Find(word[1]).SendMessage(word[2]); break;
			// MonoBehaviour.Call passes the collider only to a method that takes a parameter.
			case "enter": Find(word[1]).SendMessage("OnTriggerEnter", Find(word[2]).GetComponent<Collider>()); break;
			case "touch": Find(word[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(word[2]) }); break;
			case "rpm":
				var drive = Find("forklift").GetComponent<drive>();
				// This sets the rpm of the rear wheels only.
				drive.leftWheel.rpm = drive.rightWheel.rpm = Number(word[1]);
				break;
			// velocity is a field, so its y can be assigned in place.
			case "vy": Find("forklift").GetComponent<Rigidbody>().velocity.y = Number(word[1]); break;
			// Engine.Frame clears the click after OnGUI, so a click counts for the first frame
			// only.
			case "click": GUI.click = new Vector3(Number(word[1]), Number(word[2]), 0); break;
			// SetActive sets only the object's own flag, so a child of a hidden parent stays
			// inactive.
			case "show": Find(word[1], true).SetActive(true); break;
			default: return "unknown command: " + line;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			return "can't do '" + line + "': " + e.Message;
		}
		// A failed command returns earlier and runs no frames.
		for (int i = 0; i < frames; i++) Engine.Frame();
		return Show();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse with a dot whatever the system culture is.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// An active object by that name, or with hidden, any.
	static GameObject Find(string name, bool hidden = false) {
		// OrderBy is stable and false sorts first, so the earliest-made active object wins among
		// duplicates. For example, btnMENU exists under both goMain and goCleared; while goCleared
		// is hidden, the goMain one is picked.
		var g = Engine.scene.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		if (g == null) throw new ArgumentException("no object " + name);
		if (!hidden && !g.activeInHierarchy) throw new ArgumentException(name + " is hidden");
		return g;
	}

	public static string Show() {
		// PlayerPrefs.GetInt reads the file on every call.
		var lines = new List<string> { $"scene {Application.loadedLevel}, time scale {Time.timeScale}, Unlocker {PlayerPrefs.GetInt("Unlocker")}, red {game.redObj} green {game.greenObj} yellow {game.yellowObj}" };
		foreach (var g in Engine.scene.Where(o => o.activeInHierarchy)) {
			foreach (var c in g.GetComponents<Component>()) {
				// Arm order matters. WheelCollider comes before Collider, so wheels report torque.
				// The Collider arm takes only tagged objects, which are the loads; its
				// parent.parent is the pallet's parent, named when the pallet has one. Unlisted
				// components give null, which is filtered out at the end.
				lines.Add(c switch {
					UILabel label => $"{g.name} \"{label.text}\"",
					UISprite sprite => $"{g.name} sprite \"{sprite.spriteName}\"",
					WheelCollider w => $"{g.name} torque {w.motorTorque} brake {w.brakeTorque} steer {w.steerAngle}",
					drive d => $"BLW angle {d.BLW.localEulerAngles.y}, BRW angle {d.BRW.localEulerAngles.y}, vertical speed {d.rigidbody.velocity.y:0.####}",
					fork f => $"forks {f.transform.localPosition.y:0.####}, ext {f.ext.transform.localPosition.y:0.####}",
					piston or piston2 => $"{g.name} angles {c.transform.localEulerAngles}",
					bord => $"{g.name} at {c.transform.position}",
					trigger t => $"{g.name} count {t.objectNo}, " + (t.renderer.enabled ? "shows" : "hidden"),
					Collider when g.tag != "Untagged" => $"{g.name} at {c.transform.position}" + (g.transform.parent.parent == null ? "" : " on the " + g.transform.parent.parent.gameObject.name),
					game m => $"HUD {(m.goMain.activeInHierarchy ? "shows" : "hidden")}, cleared panel {(m.goCleared.activeInHierarchy ? "shows" : "hidden")}",
					_ => null
				});
			}
		}
		// Engine.Frame empties GUI.drawn at its start, so this lists only the last frame's OnGUI
		// calls.
		lines.AddRange(GUI.drawn.Select(d => "OnGUI " + d));
		if (Application.url != null) lines.Add("opened " + Application.url);
		// The trailing newline plus WriteLine leaves a blank line between answers.
		return string.Join("\n", lines.Where(l => l != null)) + "\n";
	}
}
