/*
 * When this object enters a trigger tagged "end", it raises a saved counter, hides the in-game
 * controls and text, stops the audio, fades to the named scene, and sets Rigidbody constraints 0.4
 * seconds later.
 */
using UnityEngine;
using System.Collections;
public class End9 : MonoBehaviour {
	public GameObject Controll;
	public GameObject Pause;
	public GameObject save;
	public GameObject laod;
	public AudioSource audio;
	public GameObject Text;
	public GameObject vedButton;
	public Color loadToColor = Color.black;
	public string scene;



	IEnumerator ResetConstraints(){
		yield return new WaitForSeconds(0.4f);
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
	}
	void Start () 
	{
	}
	private void OnTriggerEnter(Collider other) 
	{
		if (other.CompareTag ("end"))
		{
			Saving.level10int ++;
			// Writes the incremented counter under the same key, so the stored value matches the
			// in-memory one.
			PlayerPrefs.SetInt ("level10int", Saving.level10int);
			Controll.SetActive (false);
			Pause.SetActive (false);
			save.SetActive (false);
			laod.SetActive (false);
			audio.Stop ();
			Text.SetActive (false);
			vedButton.SetActive (false);
			Initiate.Fade(scene, loadToColor, 1.7f); 
			// Runs alongside the 1.7-second fade.
			StartCoroutine (ResetConstraints());



		}

	
	}

}
