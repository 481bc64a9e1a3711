/*
 * Gives a guest four exchanges stored index-aligned across agentText, playerText and
 * playerThought. Entry 0 is the greeting shown from Start, and entries 1 to 3 are chosen at random
 * by PlayEvent.
 */
using System;
using UnityEngine;

public class AgentZac : Agent {




	
	public override void PlayEvent() {
		int i = UnityEngine.Random.Range(1, 4);
		
		TextController.Instance.SetText(agentText[i], playerText[i], playerThought[i], transform.position);
	}
	
	// Use this for initialization
	void Start () {
		// All three arrays must keep the same length, since one index reads each of them.
		agentText = new string[4];
		// The \n in these strings breaks the line inside the TextMesh bubble.
		agentText [0] = "Hey! Nice party \n you've got goin' on here!";
		agentText [1] = "I'm not hungry. Thanks though!";
		agentText [2] = "If you need help with \n cleaning up, let me know.";
		agentText [3] = "I like your painting.";
		
		
		playerText = new string[4];
		playerText[0] = "Thanks, help yourself \n to anything.";
		playerText[1] = "Oh, okay...";
		playerText[2] = "...Sure.";
		playerText[3] = "Oh, well thank you.";
		
		
		playerThought = new string[4];
		playerThought [0] = "";
		playerThought [1] = "Is there something \n wrong with the food?";
		playerThought [2] = "Does he think my \n place is dirty?";
		playerThought [3] = "";
		
		
		TextController.Instance.SetText(agentText[0], playerText[0], playerThought[0], transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
	

}
