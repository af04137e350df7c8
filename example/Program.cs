// The start. It plays the engine's part on the stand-in in stubs/, building each scene as its scene file
// would and running the frames, and the player's, reading one typed command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	// The active scene's objects by name.
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
	public static readonly string[] panels = { "Unlockpanel", "levelPanel", "unlockButtonn", "WellDone", "IAPPanel", "opts" };
	public static readonly string[] ballUI = { "Controll", "Pause", "save", "laod", "Text", "vedButton" };
	static readonly string[] levelButtons = Enumerable.Range (2, 9).Select (n => "level" + n).Append ("level4free").ToArray ();

	static void Main () {
		// Build is subscribed before the first load, so the menu's objects exist by the time the
		// first frame runs and Show first looks them up.
		SceneManager.sceneLoaded += Build;
		SceneManager.LoadScene ("Menu");
		// One 0.02 s frame runs Start on the menu's behaviours before the first status line is
		// printed.
		Engine.Run (0.02f);
		Show ();
		// The loop ends when input runs out; the iterator calls Show after every line, including
		// one whose command threw.
		for (string line; (line = Console.ReadLine ()) != null; Show ()) {
			try {
				Command (line);
			} catch (Exception e) {
				// A missing second word, an unparsable wait time or an unknown level all end up
				// here, so the message is printed and reading goes on.
				Console.WriteLine (e.Message);
			}
		}
	}

	/// <summary>
	/// A second object made with the same name replaces the first in the dictionary, and the active
	/// flag is set before any component is added.
	/// </summary>
	static GameObject Make (string name, bool active) {
		GameObject gameObject = new GameObject (name);
		gameObject.SetActive (active);
		objects[name] = gameObject;
		return gameObject;
	}

	/// <summary>
	/// Fields are matched by public name, so a misspelt name makes GetField return null and
	/// SetValue then throws.
	/// </summary>
	static void Set (object target, string field, object value) {
		target.GetType ().GetField (field).SetValue (target, value);
	}

	public static void Build (Scene scene) {
		// LoadScene has already started a new object list, so the dictionary is emptied to drop
		// the previous scene's names.
		objects.Clear ();
		if (scene.name == "Menu") {
			GameObject menu = Make ("Menu", true);
			Saving saving = menu.AddComponent<Saving> ();
			saving.UnLock = Make ("UnLock", true);
			// The scene has the level buttons non-interactable; Saving only switches them on.
			foreach (string name in levelButtons.Prepend ("UnLockk")) {
				Button button = Make (name, true).AddComponent<Button> ();
				button.interactable = false;
				Set (saving, name, button);
			}
			Unlock unlock = menu.AddComponent<Unlock> ();
			foreach (string name in panels) {
				// Only levelPanel and unlockButtonn start shown, which is the panel state the
				// tests take as the menu's starting point.
				Set (unlock, name, Make (name, name == "levelPanel" || name == "unlockButtonn"));
			}
			unlock.unlockButtoninteractable = Make ("unlockButtoninteractable", true).AddComponent<Button> ();
			menu.AddComponent<Health1> ();
		} else {
			GameObject ball = Make ("Ball", true);
			ball.AddComponent<Rigidbody> ();
			ball.AddComponent<Collider> ();
			// The level's name picks the component, so Level3 becomes End3 and Level10 becomes
			// End10. Its Awake runs inside AddComponent, before the lines below fill its fields,
			// and Start runs only in a later frame.
			Component end = ball.AddComponent (Type.GetType (scene.name.Replace ("Level", "End") + ", Game"));
			foreach (string name in ballUI) {
				Set (end, name, Make (name, true));
			}
			AudioSource music = Make ("Music", true).AddComponent<AudioSource> ();
			music.Play ();
			Set (end, "audio", music);
			// The End component is given Menu as its scene, and the tests expect the finishing
			// fade to load it.
			Set (end, "scene", "Menu");
			GameObject goal = Make ("End", true);
			// The goal carries the end tag; when the tests change this tag, finish leaves
			// everything as it was.
			goal.tag = "end";
			goal.AddComponent<Collider> ();
			Make ("Camera", true).AddComponent<camera1> ().lookAt = ball.transform;
		}
	}

	// One typed command, then a frame so that the player sees its outcome.
	public static void Command (string line) {
		// Empty entries are dropped, so extra spaces between the words do no harm.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		GameObject button;
		if (words[0] == "play" && objects.ContainsKey ("Menu")) {
			// Level 1 has no button and is always open; any other level needs a button named level
			// plus the number that is interactable.
			if (words[1] == "1" || objects.TryGetValue ("level" + words[1], out button) && button.GetComponent<Button> ().interactable) {
				SceneManager.LoadScene ("Level" + words[1]);
			} else {
				Console.WriteLine ("level " + words[1] + " is locked");
			}
		} else if (words[0] == "finish" && objects.ContainsKey ("Ball")) {
			// Stands for the ball touching the goal: the ball's behaviours get OnTriggerEnter with
			// the goal's Collider.
			objects["Ball"].SendMessage ("OnTriggerEnter", objects["End"].GetComponent<Collider> ());
		} else if (words[0] == "wait") {
			// Invariant culture makes 0.1 parse the same everywhere; Run turns it into 5 frames of
			// 0.02 s.
			Engine.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
		} else {
			// Any other word goes to every object as a message, with true only when the second
			// word is exactly true. The copy matters because a handler may load a scene, which
			// clears the dictionary while it is being looped over.
			foreach (GameObject gameObject in objects.Values.ToList ()) {
				gameObject.SendMessage (words[0], words.Length > 1 && words[1] == "true");
			}
		}
		Engine.Run (0.02f);
	}

	/// <summary>
	/// Joins the active names in the order given; a name that is not in the current scene throws.
	/// </summary>
	public static string Shown (IEnumerable<string> names) {
		return string.Join (" ", names.Where (name => objects[name].activeSelf));
	}

	static void Show () {
		string scene = SceneManager.GetActiveScene ().name;
		if (scene == "Menu") {
			// level1 is listed first by hand because it has no button.
			IEnumerable<string> open = levelButtons.Where (name => objects[name].GetComponent<Button> ().interactable).Prepend ("level1");
			Console.WriteLine ("Menu | open: " + string.Join (" ", open) + " | UnLock " + (objects["UnLock"].activeSelf ? "shown" : "hidden")
				+ " | Lives " + Health1.Lives + " | panels: " + Shown (panels));
		} else {
			string ui = Shown (ballUI);
			Console.WriteLine (scene + " | ball UI: " + (ui == "" ? "hidden" : ui) + " | music " + (objects["Music"].GetComponent<AudioSource> ().isPlaying ? "playing" : "stopped")
				+ " | camera " + objects["Camera"].transform.position + " | ball " + objects["Ball"].GetComponent<Rigidbody> ().constraints + " | timeScale " + Time.timeScale);
		}
	}
}
