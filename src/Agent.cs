/*
 * Walks an agent toward walkSpot at walkSpeed units a second once SartWalking is called, turning
 * the Animator's "walking" flag on, then off on arrival.
 */
using UnityEngine;

public abstract class Agent : Event {

	public Vector3 walkSpot;
	public float walkSpeed = 1;

	protected string[] agentText;
	protected string[] playerText;
	protected string[] playerThought;

	bool walking = false;

	protected void SartWalking () {
		walking = true;
		GetComponent<Animator> ().SetBool ("walking", true);
	}

	// Update is called once per frame
	protected void Update () {
		if (walking) {
			float step = walkSpeed * Time.deltaTime;
			Vector2 toSpot = walkSpot - transform.position;
			// The fraction step/distance moves exactly one step, and Lerp's clamp stops it at
			// walkSpot.
			transform.position = Vector3.Lerp (transform.position, walkSpot, step / toSpot.magnitude);

			if (toSpot.magnitude <= step) {
				walking = false;
				GetComponent<Animator> ().SetBool ("walking", false);
			}
		}
	}
}
