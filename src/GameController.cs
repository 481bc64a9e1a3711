/*
 * Singleton that runs one round. Awake finds the player, phone and door, shuffles the agent
 * prefabs and lobby figures, and starts a timer. The timer brings lobby arrivals at 15, 45, 53 and
 * 61 seconds, fades to black at 101 s and loads scene 3 at 102.5 s. The phone and door call back
 * into it to show lobby figures, spawn agents, and start the buzzer or doorbell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class GameController : MonoBehaviour {
	public static int Mood = 20;
	public static int[] Outcome = {0, 1, 0, 1, 0};

	public Texture black;
	bool fading = false;
	float alpha = 0;
	public GameObject[] lobyPeople;

	/// <summary>
	/// Only the first GameController to Awake is stored here; later ones do not replace it.
	/// </summary>
	private static GameController instance;
	int agentNum = 0;
	Agent currentAgent;

	public GameObject[] agents;

	public GameObject playerLoby;
	public PlayerController player;
	public EventPhone phone;
	public EventDoor door;

	public bool stopDirt = false;
	
	public static GameController Instance {
		get {
			return instance;
		}
	}


	public void StartFade ()
	{
		fading = true;
	}

	void  OnGUI ()
	{
		if (fading) {
			
			// Alpha grows by half the frame time on each OnGUI call and is clamped at 1.
			alpha += Time.deltaTime * .5f;
			alpha = Mathf.Clamp01 (alpha);
			GUI.color = new Color (0,0,0, alpha);
			GUI.depth = -1000;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), black);
		}
	}

	// Use this for initialization
	void Awake () 
	{
		if (instance == null) {
			instance = this;
		}

		player = GameObject.Find ("Player").GetComponent<PlayerController> ();
		phone = GameObject.Find("PhoneTrigger").GetComponent<EventPhone>();
		door = GameObject.Find("DoorTrigger").GetComponent<EventDoor>();


		RandomizeArray (agents);
		RandomizeArray (lobyPeople);
		UpdateLoby ();

		StartCoroutine ("StartGameTimer");
	}
	
	void RandomizeArray (GameObject[] a)
	{
		for (int i=a.Length-1; i>0; i--) {
			// Range with int bounds excludes i, so each step swaps slot i with a strictly earlier
			// slot.
			int j = UnityEngine.Random.Range(0, i);
			GameObject tmp = a[i];
			a[i] = a[j];
			a[j] = tmp;
		}
	}
	
	public void UpdateLoby ()
	{
		for (int i=0; i<lobyPeople.Length; i++) {
			
			// The first numAtloby figures are shown. For example, a count of 2 activates indices 0
			// and 1 and hides the rest.
			if (i < phone.numAtloby) {
				lobyPeople [i].SetActive (true);
			} else {
				lobyPeople [i].SetActive (false);
			}
		}
	}

	public void MakeNextAgent ()
	{
		Instantiate(agents[agentNum], Vector3.zero, Quaternion.identity);

		agentNum++;
		
		// Wraps to the start, so agents cycle through the shuffled order.
		if (agentNum > agents.Length-1) {
			agentNum = 0;
		}
	}

	public void AgentAtDoor ()
	{
		UpdateLoby ();
		// Prevents a second bell loop; while the door is ringing, new arrivals only add to
		// numAtDoor.
		if (!door.agentAtDoor) {
			door.agentAtDoor = true;
			door.DoorBell ();
		}
	}

	public void AgentAtLoby ()
	{
		phone.numAtloby++;
		UpdateLoby ();

		// Same guard for the buzzer: only the first waiting agent starts BuzLoop.
		if (!phone.buz) {
			phone.buz = true;
			phone.Buz ();
		}
	}

	public void PhoneRing () {
		if (!phone.ringing) {
			phone.ringing = true;
			phone.Ring ();
		}
	}

	IEnumerator StartGameTimer ()
	{
		yield return new WaitForSeconds (15);
		AgentAtLoby ();

		yield return new WaitForSeconds (30);
		AgentAtLoby ();
		
		yield return new WaitForSeconds (8);
		AgentAtLoby ();
		
		yield return new WaitForSeconds (8);
		AgentAtLoby ();

		yield return new WaitForSeconds (40);
		StartFade ();
		
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel (3);
	}

	public void CateringArrived () {
		door.caterHere = true;
		door.DoorBell ();
	}
}
