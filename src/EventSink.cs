/*
 * On interaction, shows the "Sink" player thought, logs, and then calls the inherited CleanedUp.
 */
using UnityEngine;

public class EventSink : Event
{

	public override void PlayEvent ()
	{
		TextController.Instance.StartPlayerThought ("Sink");
		Debug.Log ("Event Sink");
		CleanedUp ();
	}
	
	public void OnDrawGizmos ()
	{
		base.OnDrawGizmos ();
	}
}
