// Replacement for the outside scene-fade helper Initiate, which no registry serves: a small working
// fade written from its callers (End1-End10).
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Initiate : MonoBehaviour {
	// The colour laid over the screen; its alpha rises from 0 to the colour's own during the fade.
	public Color color;

	// Fades to the colour over the seconds of game time, then loads the scene.
	public static void Fade (string scene, Color color, float seconds) {
		Initiate fader = new GameObject ("Fader").AddComponent<Initiate> ();
		fader.color = color;
		fader.StartCoroutine (fader.FadeOut (scene, seconds));
	}

	IEnumerator FadeOut (string scene, float seconds) {
		float start = Time.time, alpha = color.a;
		while (Time.time - start < seconds) {
			color.a = alpha * (Time.time - start) / seconds;
			yield return null;
		}
		SceneManager.LoadScene (scene);
	}
}
