/*
 * Base for clickable scene objects whose dirtiness rises over time. dirtLevel climbs in random
 * steps until it reaches 1, cleaning resets it to 0 and restarts the climb, and subclasses supply
 * PlayEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public abstract class Event : MonoBehaviour
{
	public AudioClip activateSound;
	public AudioClip CleanSound;
	public AudioClip deactivateSound;
	public float dirtLevel;
	protected Color alphaChange;
	
	public void OnDrawGizmos ()
	{
		Gizmos.matrix = Matrix4x4.TRS (transform.position, transform.rotation, transform.lossyScale);
		Gizmos.color = new Color (0, 1, 0.5f, 0.5f);
		Gizmos.DrawCube (Vector3.zero, GetComponent<BoxCollider2D> ().size);
	}
	
	public virtual IEnumerator SoundPlay ()
	{
		AudioSource.PlayClipAtPoint (activateSound, transform.position);
		yield return new WaitForSeconds (1.0f);
	}
		
	
	public void CleanedUp ()
	{
		dirtLevel = 0;
		AudioSource.PlayClipAtPoint (CleanSound, transform.position);
		StartCoroutine("Dirtied");
	}
	
	public IEnumerator Dirtied ()
	{

		// While stopDirt is set, the chain ends here and dirt stays put until CleanedUp restarts
		// it.
		if (!GameController.Instance.stopDirt) {

			float ranProg = UnityEngine.Random.Range(0.08f, 0.3f);
			// With integer bounds, Range returns 20 to 59 seconds between steps. Each step adds
			// 0.08 to 0.3, so starting from 0 it takes at least four steps (0.3, 0.6, 0.9, then
			// 1.2 clamped to 1) to reach the cap.
			float ranWait = UnityEngine.Random.Range(20, 60);

			dirtLevel += ranProg;
			if (dirtLevel > 1) {
				dirtLevel = 1;
			}
			yield return new WaitForSeconds (3);
			// At the cap the chain stops, and only CleanedUp starts it again.
			if (dirtLevel < 1) {
				yield return new WaitForSeconds (ranWait);
				StartCoroutine ("Dirtied");
			}
		}
	}
	
	public abstract void PlayEvent ();
}
