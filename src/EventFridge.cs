/*
 * On interaction, shows the "Fridge" player thought and then calls the inherited CleanedUp.
 */
using UnityEngine;

public class EventFridge : Event
{

	public override void PlayEvent ()
	{
		TextController.Instance.StartPlayerThought ("Fridge");
		CleanedUp ();
	}
	
	public void OnDrawGizmos ()
	{
		base.OnDrawGizmos ();
	}
}
