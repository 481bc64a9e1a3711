/*
 * Playing this trash can event starts the player's "Trash Can" thought through the shared
 * TextController, then logs it.
 */
using UnityEngine;

public class EventTrashCan : Event {
    public override void PlayEvent()
    {
        TextController.Instance.StartPlayerThought("Trash Can");
        Debug.Log("Event Trash Can");

    }

    public void OnDrawGizmos()
    {
        base.OnDrawGizmos();
    }
}
