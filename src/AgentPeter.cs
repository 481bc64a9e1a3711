/*
 * Holds another guest's dialogue as parallel arrays of guest line, player reply and thought that
 * share one index. Start loads four entries and greets with entry 0.
 */
using System;
using UnityEngine;

public class AgentPeter : Agent
{
	public override void PlayEvent()
	{
		// Picks 1 to 3, since the int maximum is excluded, so PlayEvent never repeats the greeting
		// at 0.
		int i = UnityEngine.Random.Range(1, 4);
		
		TextController.Instance.SetText(agentText[i], playerText[i], playerThought[i], transform.position);
	}
	
	// Use this for initialization
	void Start () 
	{
		agentText = new string[4];
		agentText [0] = "This place isn't that bad...";
		agentText [1] = "Oh man, my favorite channel!";
		agentText [2] = "This food is pretty good.";
		agentText [3] = "Hey, that's a nice vase!";
		
		
		playerText = new string[4];
		playerText[0] = "I try.";
		playerText[1] = "Mine too!";
		playerText[2] = "Haha, thanks!";
		playerText[3] = "Oh, thanks! It's Italian.";
		
		
		playerThought = new string[4];
		playerThought [0] = "That's good, right?";
		// An empty thought still opens the thought bubble for one second in TextController.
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
