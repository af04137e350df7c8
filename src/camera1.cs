using UnityEngine;
using System.Collections;

public class camera1 : MonoBehaviour {
	public Transform lookAt;
	private Vector3 offset;
	private Vector3 desiredposition ;
	private float distance = 4f;
	private float yOffset = 6.5f;
	private float smoothSpeed = 4f;
	private int timers;
	
	
	// Use this for initialization
	void Start () {
		
		// Starts 6.5 units above and 4 units behind the target.
		offset = new Vector3 (0f, yOffset, -1f*distance);
		smoothSpeed = 2.5f;
		StartCoroutine (IntroSwing ());
		
	}
	/// <summary>
	/// Intro swing: after 1 s the view turns 90° about Y at speed 4, and SnapAfterTurn raises the
	/// speed to 50 a second later.
	/// </summary>
	IEnumerator IntroSwing()
	{
		
		yield return new WaitForSeconds (1);
		offset = Quaternion.Euler (0, 90, 0) * offset;
		smoothSpeed = 4f;
		StartCoroutine (SnapAfterTurn ());
		
	}
	IEnumerator SnapAfterTurn()
	{
		// Only the newest timer snaps, so a second slide gets its full second of smoothing.
		int timer = ++timers;
		yield return new WaitForSeconds (1);
		if (timer == timers) smoothSpeed = 50f;
		
	}	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate(){
		desiredposition = lookAt.position + offset;
		// Lerp's t is smoothSpeed * deltaTime; at 0.02 s steps, 4 gives 0.08 per step and 50 gives
		// 1, a snap onto the target point.
		transform.position = Vector3.Lerp (transform.position, desiredposition, smoothSpeed * Time.deltaTime);
		transform.LookAt (lookAt.position+Vector3.up);
	}
	
	
	/// <summary>
	/// Turns the offset only when passed true, but always restarts the smooth-then-snap timing.
	/// </summary>
	public void SlideCameraleft(bool left){
		
		if (left == true) {
			offset = Quaternion.Euler (0, 90, 0) * offset;
		}
		
		smoothSpeed = 4f;
		StartCoroutine (SnapAfterTurn ());
	}
	
	
	public void SlideCameraright(bool right){
		
		if (right == true) {
			offset = Quaternion.Euler (0, -90, 0) * offset;
		}
		
		smoothSpeed = 4f;
		StartCoroutine (SnapAfterTurn ());
	}
}
