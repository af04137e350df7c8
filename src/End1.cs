/*
 * When this object enters a trigger tagged "end", it saves level progress, hides the level's
 * controls and UI, stops the audio and fades to the scene named in scene. After 0.4 s it sets its
 * own Rigidbody's constraints.
 */
using UnityEngine;
using System.Collections;

public class End1 : MonoBehaviour {
	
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
			

			// This is a counter, not a flag: 0 becomes 1, which passes Saving's >= 1 check for the
			// level2 button, and entering the trigger again makes it 2.
			Saving.level2int++;
			PlayerPrefs.SetInt ("level2int", Saving.level2int);
			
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
