/*
 * Copies the saved Lives value into a static field on Awake.
 */
using UnityEngine;

public class Health1 : MonoBehaviour {
	public static int Lives;

	void Awake () {
		Lives = PlayerPrefs.GetInt ("Lives");
	}
}
