/*
 * Defines a guest whose greeting (entry 0) plays when Start runs and whose other three exchanges
 * are picked at random by PlayEvent. The line, reply and thought at the same index form one
 * exchange.
 */
using System;
using System.Linq;
using UnityEngine;

public class AgentWendy : Agent {

	
	public override void PlayEvent() {
		// With an exclusive integer maximum, i is 1 to 3.
		int i = UnityEngine.Random.Range(1, 4);
		
		TextController.Instance.SetText(agentText[i], playerText[i], playerThought[i], transform.position);
	}
	
	// Use this for initialization
	void Start () {
		agentText = new string[4];
		agentText [0] = "Hi again! You're \n looking great!";
		agentText [1] = "I really wish I could \n cook as well as you.";
		agentText [2] = "What statement are you trying \n to make with that painting?";
		agentText [3] = "I can see my house from \n up here!";
		
		
		playerText = new string[4];
		playerText[0] = "Thanks! You too!";
		playerText[1] = "Haha, I'm not all \n that great at it...";
		playerText[2] = "What? Why would I be?";
		playerText[3] = "Haha... yeah!";
		
		
		playerThought = new string[4];
		playerThought [0] = "";
		playerThought [1] = "";
		playerThought [2] = "Oh, the painting's cooked...";
		playerThought [3] = "You only live \n down the street...";
		
		
		// If another exchange is still showing, TextController's canTalk check drops this
		// greeting.
		TextController.Instance.SetText(agentText[0], playerText[0], playerThought[0], transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
}
