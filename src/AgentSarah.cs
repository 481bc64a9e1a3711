/*
 * Supplies a guest's four exchanges as parallel arrays of guest line, player reply and player
 * thought. Start greets with entry 0, and PlayEvent shows one of the other three.
 */
using System;
using UnityEngine;

public class AgentSarah : Agent {
	
	public override void PlayEvent() {
		// Yields 1, 2 or 3 because the upper bound is exclusive for integers.
		int i = UnityEngine.Random.Range(1, 4);
		
		TextController.Instance.SetText(agentText[i], playerText[i], playerThought[i], transform.position);
	}
	
	// Use this for initialization
	void Start () {
		agentText = new string[4];
		agentText [0] = "Hi Jacki! How've you been?";
		agentText [1] = "Is this a new couch? \n It's really nice!";
		agentText [2] = "It feels so much nicer \n here than my place.";
		agentText [3] = "I'm really enjoying \n this party!";
		
		
		playerText = new string[4];
		playerText[0] = "I've been good, thanks.";
		playerText[1] = "Oh? I really like it too.";
		playerText[2] = "Oh yeah. Your A.C.'s \n broken, isn't it?";
		playerText[3] = "Hahaha, really? Thanks!";
		
		
		playerThought = new string[4];
		// Every thought here is empty, so each exchange ends with a blank thought bubble held for
		// one second.
		playerThought [0] = "";
		playerThought [1] = "";
		playerThought [2] = "";
		playerThought [3] = "";
		
		
		TextController.Instance.SetText(agentText[0], playerText[0], playerThought[0], transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
}
