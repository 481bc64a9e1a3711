/*
 * Playing this table event starts the player's "Table" thought through the shared TextController,
 * then logs it.
 */
using UnityEngine;

public class EventTable : Event {
    public override void PlayEvent()
    {
        TextController.Instance.StartPlayerThought("Table");
        Debug.Log("Event Table");

    }

    public void OnDrawGizmos()
    {
        base.OnDrawGizmos();
    }
}
