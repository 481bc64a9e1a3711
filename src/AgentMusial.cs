/*
 * Holds one party guest's exchanges in three parallel arrays (guest line, player reply, player
 * thought) read with a shared index. Start fills them and opens with entry 0, and PlayEvent later
 * shows a random entry through TextController.
 */
using System;
using UnityEngine;

public class AgentMusial : Agent {
	

	public override void PlayEvent() {
		// Range with int bounds excludes the maximum, so i is 1 to 4 and entry 0 serves only as
		// the opening greeting.
		int i = UnityEngine.Random.Range(1, 5);

		TextController.Instance.SetText(agentText[i], playerText[i], playerThought[i], transform.position);
	}
	
	// Use this for initialization
	void Start () {
		SartWalking ();

		agentText = new string[5];
		agentText [0] = "Wow. You call this a party?";
		agentText [1] = "OH MY GOD! \n What's wrong with your face?";
		agentText [2] = "Wow. What kind of \n snacks are these?";
		agentText [3] = "Wow. You really went \n ALL OUT with the food.";
		agentText [4] = "Wow. Who actually \n watches this channel?";


		playerText = new string[5];
		playerText[0] = "... Yes?";
		playerText[1] = "W-what?";
		playerText[2] = "...";
		playerText[3] = "Haha, yeah...";
		playerText[4] = "I.. uh..";



		playerThought = new string[5];
		playerThought [0] = "What's his problem?";
		playerThought [1] = "What's he talking about?";
		playerThought [2] = "I tried...";
		playerThought [3] = "";
		playerThought [4] = "Well.. I do.";


		TextController.Instance.SetText(agentText[0], playerText[0], playerThought[0], transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
}
