/*
 * Entering a trigger tagged "end" raises and saves the level7 counter, hides the level's controls
 * and UI, stops the audio and fades to the scene named in scene. It then sets this object's
 * Rigidbody constraints 0.4 s later.
 */
using UnityEngine;
using System.Collections;

public class End6 : MonoBehaviour {

	public GameObject Controll;	
	public GameObject Pause;
	public GameObject save;
	public GameObject laod;
	public AudioSource audio;
	
	public GameObject Text;
	public GameObject vedButton;
	
	
	public string scene;
	public Color loadToColor = Color.black;
	
	IEnumerator ResetConstraints()
	{
		
		yield return new WaitForSeconds (0.4f);
		
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY| RigidbodyConstraints.FreezePositionZ;
		GetComponent<Rigidbody> ().constraints = 
			RigidbodyConstraints.FreezeRotation ;
		
	}
	
	
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider other){
		
		if (other.CompareTag ("end")) {			
			
			// Each entry adds one, e.g. 2 after two finishes. Saving only tests >= 1, so any
			// positive value unlocks the level7 button.
			Saving.level7int++;
			PlayerPrefs.SetInt ("level7int", Saving.level7int);
			
			Controll.SetActive (false);
			Pause.SetActive (false);
			save.SetActive(false);
			laod.SetActive(false);
			audio.Stop();
			Text.SetActive(false);
			vedButton.SetActive(false);
			Initiate.Fade(scene, loadToColor, 1.7f);
			StartCoroutine (ResetConstraints ());
			
		}
	}
}
