/*
 * Runs the game's scripts through the scenes that Program.Build makes and checks saved values,
 * which objects are active, camera placement and the active scene. Input goes through
 * Program.Command and elapsed time through Engine.Run, both counted in 0.02 s frames. The
 * constructor clears the saves, resets the time scale and loads the menu, so every test starts
 * with no progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game's scripts on the engine stand-in, in the scenes that the example builds. The engine's state is
// static, so these tests stay in one class, which xunit runs one test at a time, and each starts afresh.
public class GameTests {
	/// <summary>
	/// xunit makes a new instance for each test, so without this flag each load would run Build
	/// again for every earlier test and leave extra copies of every object running.
	/// </summary>
	static bool registered;

	public GameTests () {
		PlayerPrefs.DeleteAll ();
		// Every frame's deltaTime is scaled by this static, so a value left over from one test
		// would change how far later waits move game time.
		Time.timeScale = 1;
		if (!registered) {
			SceneManager.sceneLoaded += Program.Build;
			registered = true;
		}
		// The menu's Saving and Health1 load their statics from the emptied PlayerPrefs.
		SceneManager.LoadScene ("Menu");
	}

	static GameObject Get (string name) {
		return Program.objects[name];
	}

	static Button ButtonOf (string name) {
		return Get (name).GetComponent<Button> ();
	}

	static string Scene () {
		return SceneManager.GetActiveScene ().name;
	}

	static void AssertAt (float x, float y, float z, Vector3 position) {
		Assert.Equal (x, position.x, 0.01f);
		Assert.Equal (y, position.y, 0.01f);
		Assert.Equal (z, position.z, 0.01f);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	public void MenuShowsSavedProgress (int saved) {
		foreach (string key in new[] { "UnLockint", "UnLockkint", "level4freeint", "level3int", "level10int" }) {
			PlayerPrefs.SetInt (key, saved);
		}
		// The menu is loaded again because the constructor's menu read its values before the keys
		// above were set.
		SceneManager.LoadScene ("Menu");
		ButtonOf ("UnLockk").interactable = true;
		ButtonOf ("level2").interactable = true;
		// The frame in which Start applies the saved values; level4 has no saved key and stays
		// locked, and level2 stays on because the code only switches buttons on.
		Engine.Run (0.02f);
		Assert.Equal (saved >= 1, ButtonOf ("level3").interactable);
		Assert.Equal (saved >= 1, ButtonOf ("level10").interactable);
		Assert.Equal (saved >= 1, ButtonOf ("level4free").interactable);
		Assert.False (ButtonOf ("level4").interactable);
		Assert.True (ButtonOf ("level2").interactable);
		Assert.Equal (saved == 0, Get ("UnLock").activeSelf);
		Assert.Equal (saved == 0, ButtonOf ("UnLockk").interactable);
	}

	/// <summary>
	/// Level n saves the key of level n + 1; Level10 writes Level11 instead.
	/// </summary>
	[Theory]
	[InlineData (1, "level2int")]
	[InlineData (2, "level3int")]
	[InlineData (3, "level4int")]
	[InlineData (4, "level5int")]
	[InlineData (5, "level6int")]
	[InlineData (6, "level7int")]
	[InlineData (7, "level8int")]
	[InlineData (8, "level9int")]
	[InlineData (9, "level10int")]
	[InlineData (10, "Level11")]
	public void FinishSavesTheNextLevelAndFadesToTheMenu (int level, string key) {
		SceneManager.LoadScene ("Level" + level);
		Program.Command ("finish");
		Assert.Equal (1, PlayerPrefs.GetInt (key));
		// The UI and the music change within the single frame that Command runs.
		Assert.All (Program.ballUI, name => Assert.False (Get (name).activeSelf));
		Assert.False (Get ("Music").GetComponent<AudioSource> ().isPlaying);
		Rigidbody ball = Get ("Ball").GetComponent<Rigidbody> ();
		// With Command's own frame, 19 frames pass before the first constraint check and 22 before
		// the second.
		Engine.Run (0.36f);
		Assert.Equal (RigidbodyConstraints.None, ball.constraints);
		Engine.Run (0.06f);
		Assert.Equal (RigidbodyConstraints.FreezeRotation, ball.constraints);
		Engine.Run (1.2f);
		// The level is still active after 82 frames, and the menu has loaded by frame 87 with the
		// time scale back at 1.
		Assert.Equal ("Level" + level, Scene ());
		Engine.Run (0.1f);
		Assert.Equal ("Menu", Scene ());
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TriggerWithAnotherTagChangesNothing () {
		SceneManager.LoadScene ("Level1");
		// A tag other than end: after 100 more frames nothing has been saved, hidden or stopped.
		Get ("End").tag = "Untagged";
		Program.Command ("finish");
		Engine.Run (2);
		Assert.Equal ("Level1", Scene ());
		Assert.Equal (0, PlayerPrefs.GetInt ("level2int"));
		Assert.All (Program.ballUI, name => Assert.True (Get (name).activeSelf));
		Assert.True (Get ("Music").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (RigidbodyConstraints.None, Get ("Ball").GetComponent<Rigidbody> ().constraints);
	}

	[Theory]
	[InlineData (50, 1, 0)]
	[InlineData (49, 0, 49)]
	public void UnlockBuysLevel4ForFiftyLives (int lives, int level4int, int left) {
		PlayerPrefs.SetInt ("Lives", lives);
		SceneManager.LoadScene ("Menu");
		// UnLock is not play, finish or wait, so it goes as a message to every object in the menu.
		Program.Command ("UnLock");
		Assert.Equal (level4int, PlayerPrefs.GetInt ("level4int"));
		Assert.Equal (left, Health1.Lives);
		Assert.Equal (left, PlayerPrefs.GetInt ("Lives"));
		Assert.Equal (level4int == 1 ? "levelPanel unlockButtonn WellDone" : "levelPanel unlockButtonn opts", Program.Shown (Program.panels));
		SceneManager.LoadScene ("Menu");
		Engine.Run (0.02f);
		Assert.Equal (level4int == 1, ButtonOf ("level4").interactable);
	}

	[Fact]
	public void UnlockScreenButtonsShowAndHideThePanels () {
		// Pairs of a command and the panels that should be shown after it; each step starts from
		// the state the step before left.
		string[] steps = {
			"OpenUnLock", "Unlockpanel",
			"UnLock", "Unlockpanel opts",
			"OpenIAPP", "Unlockpanel IAPPanel",
			"CloseIAPP", "levelPanel unlockButtonn",
			"UnLock", "levelPanel unlockButtonn opts",
			"Closeopts", "levelPanel unlockButtonn",
			"WWellDone", "WellDone",
			"OpenUnLock", "Unlockpanel WellDone",
			"CloseUnLock", "levelPanel unlockButtonn WellDone",
		};
		for (int i = 0; i < steps.Length; i += 2) {
			Program.Command (steps[i]);
			Assert.Equal (steps[i + 1], Program.Shown (Program.panels));
		}
	}

	[Fact]
	public void CameraSwingsFollowsAndTurns () {
		SceneManager.LoadScene ("Level1");
		Transform camera = Get ("Camera").transform;
		Engine.Run (0.9f);
		Assert.True (camera.position.y > 3 && camera.position.z < -2 && camera.position.x == 0);
		Engine.Run (1.3f);
		// The camera looks at (0, 1, 0) from (-4, 6.5, 0), so forward is (4, -5.5, 0) divided by
		// √46.25 ≈ 6.8007.
		AssertAt (-4, 6.5f, 0, camera.position);
		AssertAt (4 / 6.8007f, -5.5f / 6.8007f, 0, camera.forward);
		Program.Command ("SlideCameraleft true");
		Engine.Run (1.1f);
		AssertAt (0, 6.5f, 4, camera.position);
		Program.Command ("SlideCameraright true");
		Engine.Run (1.1f);
		AssertAt (-4, 6.5f, 0, camera.position);
	}

	[Theory]
	[InlineData ("SlideCameraleft false")]
	[InlineData ("SlideCameraright false")]
	public void SlideWithFalseOnlyRestartsTheTiming (string command) {
		SceneManager.LoadScene ("Level1");
		Engine.Run (2.2f);
		Transform camera = Get ("Camera").transform;
		Get ("Ball").transform.position = new Vector3 (10, 0, 0);
		// The camera follows 4 behind the ball on x, so moving the ball to x = 10 sends it toward
		// 6. Just after the command it is still between -4 and 0, and 55 frames later it has
		// reached (6, 6.5, 0) without swinging sideways.
		Program.Command (command);
		Assert.True (camera.position.x > -4 && camera.position.x < 0);
		Engine.Run (1.1f);
		AssertAt (6, 6.5f, 0, camera.position);
	}
}
