/*
 * Runs the lobby phone. GameController sets buz and calls Buz when agents wait in the lobby, which
 * repeats a buzz every 5 seconds. PlayEvent answers it: it stops the buzz and, 5 seconds later,
 * moves the lobby count to the door and rings the doorbell. If nothing is buzzing, the first
 * answer places the one catering call, and the food is announced at the door 20 seconds later.
 * Ring runs a separate 2-second ring loop, and the player's phone sprite shows only while the
 * player is inside this trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class EventPhone : Event
{
	public GameObject phoneSprite;
	public GameObject[] animatedObjects;
	public AudioClip buzClip;
	public GameObject playerPhone;
	
	public bool ringing;
	public bool buz = false;
	/// <summary>
	/// Raised by GameController.AgentAtLoby and emptied into the door's count by DoorTime.
	/// </summary>
	public int numAtloby = 0;
	
	/// <summary>
	/// Becomes 1 on the first catering call, so that branch can never run again.
	/// </summary>
	public int onlyCaterOnce = 0;
	public bool caterTime = true;

	void Start ()
	{
		caterTime = true;
	}

	public override void PlayEvent ()
	{
		// Answering a buzz takes priority; the catering call is only possible while nothing
		// buzzes.
		if (buz) {
			for (int i=0; i<animatedObjects.Length; i++) {
				animatedObjects [i].SetActive (false);
			}
			
			buz = false;
			phoneSprite.gameObject.GetComponent<Animator> ().SetBool ("ringing", false);
			AudioSource.PlayClipAtPoint (deactivateSound, transform.position);
			
			StartCoroutine ("DoorTime");
		} else if (caterTime && onlyCaterOnce == 0) {
			onlyCaterOnce++;
			AudioSource.PlayClipAtPoint (activateSound, transform.position);

			TextController.Instance.SetText("Good evening, this is\nyour catering service.", "One HUGE sandwich!", "Better get here\nin time.", transform.position);
			StartCoroutine ("CateringComing");
		}
	}
	
	IEnumerator DoorTime ()
	{
		yield return new WaitForSeconds (5);
		// The count is read after the wait, so agents arriving during those 5 seconds go too. For
		// example, 2 in the lobby add 2 to numAtDoor and leave 0 here.
		GameController.Instance.door.numAtDoor += numAtloby;
		numAtloby = 0;
		// UpdateLoby now hides every lobby figure. AgentAtDoor starts the bell only if the door is
		// not already ringing.
		GameController.Instance.UpdateLoby ();
		GameController.Instance.AgentAtDoor ();
	}
	
	IEnumerator CateringComing ()
	{
		yield return new WaitForSeconds (20);
		GameController.Instance.CateringArrived ();
	}
	
	public void OnDrawGizmos ()
	{
		base.OnDrawGizmos ();
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerPhone.renderer.enabled = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerPhone.renderer.enabled = false;
		}
	}
	
	public void Ring ()
	{
		if (ringing) {
			
			for (int i=0; i<animatedObjects.Length; i++) {
				animatedObjects [i].SetActive (true);
			}
			
			phoneSprite.gameObject.GetComponent<Animator> ().SetBool ("ringing", true);
			StartCoroutine ("RingLoop");
		}
	}
	
	IEnumerator RingLoop ()
	{
		// The flag is checked before the wait, so clearing it stops the loop after at most one
		// more sound.
		if (ringing) {
			AudioSource.PlayClipAtPoint (activateSound, transform.position);
			yield return new WaitForSeconds (2);
			StartCoroutine ("RingLoop");
		}
	}
	
	public void Buz ()
	{
		if (buz) {
			
			for (int i=0; i<animatedObjects.Length; i++) {
				animatedObjects [i].SetActive (true);
			}
			
			Debug.Log ("Buz");
			phoneSprite.gameObject.GetComponent<Animator> ().SetBool ("ringing", true);
			StartCoroutine ("BuzLoop");
		}
	}
	
	IEnumerator BuzLoop ()
	{
		if (buz) {
			AudioSource.PlayClipAtPoint (buzClip, transform.position);
			yield return new WaitForSeconds (5);
			// The flag is checked again after the wait, so an answer within those 5 seconds stops
			// the next buzz.
			if (buz) {
				StartCoroutine ("BuzLoop");
			}
		}
	}

}
