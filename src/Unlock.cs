/*
 * These are button handlers for the level-select unlock flow. The Open and Close methods swap
 * which panels are active, and UnLock trades 50 lives for the level 4 unlock, saving both values
 * to PlayerPrefs.
 */
using UnityEngine;

public class Unlock : MonoBehaviour {
	public GameObject Unlockpanel ;
	public GameObject levelPanel ;
	public GameObject unlockButtonn;
	public GameObject WellDone ;
	public UnityEngine.UI.Button unlockButtoninteractable  ;
	public GameObject opts;
	
	public GameObject IAPPanel;
	public static Unlock Instance { get; set; }
	// Use this for initialization
	void Start () {
		
	}


	public void UnLock(){
		// Exactly 50 lives is enough and leaves 0. With 49, nothing is spent or saved: opts is
		// shown and WellDone is hidden.
		if (Health1.Lives >= 50) {
			// Raising level4int to at least 1 is what Saving.Start checks to make the level4
			// button interactable on the next load.
			Saving.level4int++;
			PlayerPrefs.SetInt ("level4int", Saving.level4int);
			Health1.Lives -= 50;
			PlayerPrefs.SetInt ("Lives", Health1.Lives);
			WellDone.SetActive(true);
			
		} else {
			opts.SetActive(true);
			WellDone.SetActive(false);
		}
}
	
	
	
	
	public void OpenUnLock() {
		Unlockpanel.SetActive (true);
		levelPanel.SetActive (false);
		unlockButtonn.SetActive(false);
	
	}
	public void CloseUnLock() {
		Unlockpanel.SetActive (false);
		levelPanel.SetActive (true);
		unlockButtonn.SetActive(true);
	}
	public void WWellDone() {
		Unlockpanel.SetActive (false);
		levelPanel.SetActive (false);
		unlockButtonn.SetActive(false);
		WellDone.SetActive(true);
	}
	
	
	
	
	
	
	void DeleteAll(){
		PlayerPrefs.DeleteAll ();
	}

	public void OpenIAPP() {
		IAPPanel.SetActive (true);
		opts.SetActive (false);
	}
	
	public void CloseIAPP(){
		IAPPanel.SetActive (false);
		opts.SetActive (false);
		Unlockpanel.SetActive (false);
		levelPanel.SetActive (true);
		unlockButtonn.SetActive(true);
	}
	public void Closeopts(){
		opts.SetActive (false);
	}
}
