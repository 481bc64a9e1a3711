/*
 * Runs the front door. DoorBell rings while an agent or the caterer is waiting, and DoorLoop
 * repeats it every 2 seconds until the matching flag is cleared. PlayEvent is the player's answer:
 * it opens the door for agents and hands over the caterer's food. GameController sets agentAtDoor
 * or caterHere before calling DoorBell, and EventPhone adds to numAtDoor.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class EventDoor : Event
{	public GameObject doorAni;
	public GameObject doorFX;
	public bool agentAtDoor = false;
	public bool caterAtDoor = false;
	
	/// <summary>
	/// Count of agents moved here from the lobby by EventPhone.DoorTime; OpenDoor spawns this many
	/// agents, then resets it to zero.
	/// </summary>
	public int numAtDoor = 0;

	public GameObject caterFood;
	public bool caterHere = false;
	
	
	public override void PlayEvent ()
	{
		// Both branches can run on one press if an agent and the caterer are waiting together.
		if (agentAtDoor) {
			OpenDoor ();
		}

		TextController.Instance.StartPlayerThought ("Door");
		Debug.Log ("Event Door");


		if (caterHere) {
			DoorAnswerCater ();
		}
	}
	
	public void OnDrawGizmos ()
	{
		base.OnDrawGizmos ();
	}
	
	public void DoorBell ()
	{
		if (agentAtDoor) {
			doorFX.SetActive (true);
			AudioSource.PlayClipAtPoint (activateSound, transform.position);
			if (agentAtDoor) {
				// DoorLoop calls DoorBell again after 2 seconds, so the bell keeps ringing until
				// OpenDoor or DoorAnswerCater clears the flag.
				StartCoroutine ("DoorLoop");
			}
		}
		else if (caterHere) {
			doorFX.SetActive (true);
			AudioSource.PlayClipAtPoint (activateSound, transform.position);
			if (caterHere) {
				StartCoroutine ("DoorLoop");
			}
		}
	}
	
	public void OpenDoor ()
	{
		doorAni.GetComponent<Animator> ().SetTrigger ("open");
		doorFX.SetActive (false);
		agentAtDoor = false;
		AudioSource.PlayClipAtPoint (deactivateSound, transform.position);
		
		for (int i=0; i<numAtDoor; i++) {
			Debug.Log (i);
			GameController.Instance.MakeNextAgent ();
		}
		
		numAtDoor = 0;
	}
	
	public void DoorAnswerCater ()
	{
		doorFX.SetActive (false);
		caterAtDoor = false;
		caterHere = false;
		AudioSource.PlayClipAtPoint (deactivateSound, transform.position);
		CaterArrives ();
	}
	
	IEnumerator DoorLoop ()
	{
		yield return new WaitForSeconds (2);
		if (agentAtDoor) {
			DoorBell ();
		}
		else if (caterHere) {
			DoorBell ();
		}

	}
	
	public void CaterArrives ()
	{
		caterAtDoor = false;
		AudioSource.PlayClipAtPoint (deactivateSound, transform.position);
		// The food always appears at this fixed world position.
		Instantiate (caterFood, new Vector3 (8.869266f, 8.673457f, 0f), Quaternion.identity);
		
	}
}
