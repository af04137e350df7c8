/*
 * Loads saved progress counters from PlayerPrefs into static fields, and in Start turns them into
 * menu state. Each level button becomes interactable once its counter reaches 1, and the UnLock
 * object and UnLockk button are hidden or disabled once theirs do. The End scripts and
 * Unlock.UnLock increment these statics and save them under the same keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Saving : MonoBehaviour {
	public static int UnLockint = 0;
	public GameObject UnLock;
	public UnityEngine.UI.Button UnLockk;
	public UnityEngine.UI.Button level4free;
	public UnityEngine.UI.Button level2;
	public UnityEngine.UI.Button level3;
	public UnityEngine.UI.Button level4;
	public UnityEngine.UI.Button level5;
	public UnityEngine.UI.Button level6;
	public UnityEngine.UI.Button level7;
	public UnityEngine.UI.Button level8;
	public UnityEngine.UI.Button level9;
	public UnityEngine.UI.Button level10;

	/// <summary>
	/// These are static, so their values outlive this object. An End trigger that increments before
	/// any load starts from the default 0.
	/// </summary>
	public static int UnLockkint;
	public static int level4freeint;
	public static int level2int;
	public static int level3int;
	public static int level4int;	
	public static int level5int;	
	public static int level6int;	
	public static int level7int;
	public static int level8int;
	public static int level9int;	
	public static int level10int;
	public static Saving Instance { get; set; }
	
	void Awake(){
		UnLockint = PlayerPrefs.GetInt ("UnLockint");	
		UnLockkint = PlayerPrefs.GetInt ("UnLockkint");	
		level4freeint = PlayerPrefs.GetInt ("level4freeint");	
		level2int = PlayerPrefs.GetInt ("level2int");	
		level3int = PlayerPrefs.GetInt ("level3int");	
		level4int = PlayerPrefs.GetInt ("level4int");	
		level5int = PlayerPrefs.GetInt ("level5int");	
		level6int = PlayerPrefs.GetInt ("level6int");	
		level7int = PlayerPrefs.GetInt ("level7int");	
		level8int = PlayerPrefs.GetInt ("level8int");	
		level9int = PlayerPrefs.GetInt ("level9int");	
		level10int = PlayerPrefs.GetInt ("level10int");	
		
	}
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run leaves every counter at 0
		// and every button as the scene set it.
		UnLockint = PlayerPrefs.GetInt ("UnLockint");	
		UnLockkint = PlayerPrefs.GetInt ("UnLockkint");	
		level4freeint = PlayerPrefs.GetInt ("level4freeint");	
		level2int = PlayerPrefs.GetInt ("level2int");	
		level3int = PlayerPrefs.GetInt ("level3int");	
		level4int = PlayerPrefs.GetInt ("level4int");	
		level5int = PlayerPrefs.GetInt ("level5int");	
		level6int = PlayerPrefs.GetInt ("level6int");	
		level7int = PlayerPrefs.GetInt ("level7int");	
		level8int = PlayerPrefs.GetInt ("level8int");	
		level9int = PlayerPrefs.GetInt ("level9int");	
		level10int = PlayerPrefs.GetInt ("level10int");	
		
		

		if (UnLockint >= 1) {
			UnLock.SetActive (false);	
		}

		if (UnLockkint >= 1) {
			UnLockk.interactable = false;
		}
		
	
		if (level4freeint >= 1) {
			level4free.interactable =true;
		}
		
		
		// The test is >= 1 because the End triggers count up: after three finishes the counter is
		// 3 and the button still unlocks.
		if (level2int >= 1) {
			level2.interactable = true;
		}
		if (level3int >= 1) {
			level3.interactable = true;
		}
		if (level4int >= 1) {
			level4.interactable = true;
		}
		if (level5int >= 1) {
			level5.interactable = true;
		}
		if (level6int >= 1) {
			level6.interactable = true;
		}
		if (level7int >= 1) {
			level7.interactable = true;
		}
		if (level8int >= 1) {
			level8.interactable = true;
		}
		
		if (level9int >= 1) {
			level9.interactable = true;
		}
		if (level10int >= 1) {
			level10.interactable = true;
		}
		
		
		
	}
	
		/// <summary>
		/// This clears every PlayerPrefs key, including ones not loaded here such as Lives. The
		/// statics keep their values until the next load.
		/// </summary>
		void DeleteAll(){
		PlayerPrefs.DeleteAll ();
	}
}
