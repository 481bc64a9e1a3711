/*
 * Moves the top-down player with physics forces from the input axes and mirrors its position into
 * four side-view sprites: door, TV, fridge and outside. Each Update normalises the position into
 * xPos/yPos, applies movement, places and shows or hides each view, then tracks the action button.
 * A Fire1 press stays armed until the next physics step. During that window, OnTriggerStay2D plays
 * the Event of the "Event"-tagged trigger the player is in.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public GameObject playerDoor;
	public GameObject playerTv;
	public GameObject playerFridge;
	public GameObject playerPhone;
	public GameObject playerOutside;

	Animator ani;

	bool actionButtonPresed = false;
	float actionButtonTime; // the last physics step's time at the press: the press waits for the next step's triggers
	
	Vector3 lookPos;

	float xPos;
	float yPos;
	
	bool walking = false;
	
	bool facingRight = false;
	bool facingUp = false;

	/// <summary>
	/// Each side view is placed at x = normalised position * scale + offset.
	/// </summary>
	float playerDoorOffset = 5.7f;
	float playerTvOffset = 11.5f;
	float playerFridgeOffset = 4.9f;
	float playerOutsideOffset = 10.85f;
	
	float playerDoorMovmentScale = 3.25f;
	float playerTvMovmentScale = 3.2f;
	float playerFridgeMovmentScale = 6.0f;
	float playerOustsideMovmentScale = 0.7f;
	/// <summary>
	/// The force is multiplied by Time.deltaTime, so the push per frame scales with frame time.
	/// </summary>
	float playerTopDownSpeed = 800;
	// Use this for initialization
	void Start () {
		ani = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {


		GetPlayerXandY ();

		MoveTopDownPlayer ();

		MoveDoorPlayer ();
		MoveTVPlayer ();
		MoveFridgePlayer ();
		MoveOutsidePlayer ();
		
		PlayerAction ();
	}
	


	void GetPlayerXandY ()
	{
		// World y 8.49 maps to 0 and 9.69 to 1; for example, y = 9.09 gives 0.5. Values outside
		// that range are clamped.
		yPos = transform.position.y - 8.49f;
		yPos /= 1.2f;
		yPos = Mathf.Clamp (yPos, 0, 1);
		
		// World x 7 maps to 0 and 10.5 to 1; for example, x = 8.75 gives 0.5.
		xPos = transform.position.x - 7;
		xPos /= 3.5f;
		xPos = Mathf.Clamp (xPos, 0, 1);
		
	}



	void MoveTopDownPlayer ()
	{
		rigidbody2D.AddForce (Vector3.up * Input.GetAxis ("Vertical") * playerTopDownSpeed * Time.deltaTime);
		rigidbody2D.AddForce (Vector3.right * Input.GetAxis ("Horizontal") * playerTopDownSpeed * Time.deltaTime);


		Vector3 lookTarget = new Vector3 (rigidbody2D.velocity.x, rigidbody2D.velocity.y, 0);
		// Lerp clamps its factor to 1, so for frames of 10 ms or longer lookPos jumps straight to
		// the velocity.
		lookPos = Vector3.Lerp (lookPos, lookTarget, Time.deltaTime * 100);

		float angle = Mathf.Atan2 (lookPos.y, lookPos.x) * Mathf.Rad2Deg;
		
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);

		// The walking flag means the animators are updated only when moving crosses the 0.1 speed
		// threshold.
		if (!walking) {
			if (rigidbody2D.velocity.magnitude > .1f) {
				walking = true;
				playerDoor.GetComponent<Animator>().SetBool("walking", true);
				playerTv.GetComponent<Animator>().SetBool("walking", true);
				playerFridge.GetComponent<Animator>().SetBool("walking", true);
				playerOutside.GetComponent<Animator>().SetBool("walking", true);
				ani.SetBool ("walking", true);
			}
		}
		
		if (walking) {
			if (rigidbody2D.velocity.magnitude < .1f) {
				walking = false;
				playerDoor.GetComponent<Animator>().SetBool("walking", false);
				playerTv.GetComponent<Animator>().SetBool("walking", false);
				playerFridge.GetComponent<Animator>().SetBool("walking", false);
				playerOutside.GetComponent<Animator>().SetBool("walking", false);
				ani.SetBool ("walking", false);
			}
		}
		
		// The thresholds are asymmetric: facing right flips on any negative input, but facing left
		// flips only above 0.1.
		if (facingRight && Input.GetAxis ("Horizontal") < 0) {
			FlipSprites ();
		}
		
		if (!facingRight && (Input.GetAxis ("Horizontal") > 0.1f)) {
			FlipSprites ();
		}
		
		if (facingUp && Input.GetAxis ("Vertical") < 0) {
			FlipSpriteUp ();
		}
		
		if (!facingUp && (Input.GetAxis ("Vertical") > 0.1f)) {
			FlipSpriteUp ();
		}



		// Audio volume follows the current speed.
		audio.volume = rigidbody2D.velocity.magnitude;
	}
	
	/// <summary>
	/// Mirrors the TV and door views, which move with yPos; FlipSprites mirrors the fridge and
	/// outside views, which move with xPos.
	/// </summary>
	void FlipSpriteUp ()
	{
		facingUp = !facingUp;
		// Multiply the player's x local scale by -1.
		Vector3 flip = playerTv.transform.localScale;
		flip.x = flip.x * -1;
		playerTv.transform.localScale = flip;
		
		flip = playerDoor.transform.localScale;
		flip.x = flip.x * -1;
		playerDoor.transform.localScale = flip;
	}
	
	void FlipSprites ()
	{
		facingRight = !facingRight;
		// Multiply the player's x local scale by -1.
		Vector3 flip = playerFridge.transform.localScale;
		flip.x = flip.x * -1;
		playerFridge.transform.localScale = flip;
		
		flip = playerOutside.transform.localScale;
		flip.x = flip.x * -1;
		playerOutside.transform.localScale = flip;
	}
	
	void MoveDoorPlayer ()
	{
		// The door view is visible only in the left fifth of the room, below world x 7.7.
		if (xPos < .2f) {
			playerDoor.renderer.enabled = true;
		} else {
			playerDoor.renderer.enabled = false;
		}
		
		playerDoor.transform.position = new Vector3 (yPos * playerDoorMovmentScale + playerDoorOffset, (playerDoor.transform.position.y), playerDoor.transform.position.z);
	}
	
	void MoveTVPlayer ()
	{
		if (yPos < 4.8f && xPos < .31f) {
			playerTv.renderer.enabled = true;
		} else {
			playerTv.renderer.enabled = false;
		}
		
		playerTv.transform.position = new Vector3 (yPos * playerTvMovmentScale + playerTvOffset, (playerTv.transform.position.y), playerTv.transform.position.z);
	}
	
	void MoveFridgePlayer ()
	{

		// The fridge view is visible between world x 8.155 and 9.45.
		if (xPos > 0.33f && xPos < .7f) {
			playerFridge.renderer.enabled = true;
		} else {
			playerFridge.renderer.enabled = false;
		}
		// For example, xPos 0.5 places the fridge view at 0.5 * 6 + 4.9 = 7.9.
		playerFridge.transform.position = new Vector3(xPos * playerFridgeMovmentScale + playerFridgeOffset, (playerFridge.transform.position.y) , playerFridge.transform.position.z);
	}
	
	void MoveOutsidePlayer ()
	{

		// This view is never hidden here; it only tracks xPos.
		playerOutside.transform.position = new Vector3 (xPos * playerOustsideMovmentScale + playerOutsideOffset, (playerOutside.transform.position.y), playerOutside.transform.position.z);
	}
	
	void PlayerAction ()
	{
		
		// A new press arms only when none is pending. The else branch disarms it once fixedTime
		// moves past the recorded step.
		if (Input.GetButtonDown ("Fire1") && !actionButtonPresed) {
			actionButtonPresed = true;
			actionButtonTime = Time.fixedTime;
		} else if (Time.fixedTime > actionButtonTime) {
			actionButtonPresed = false;
		}
		
	}
	
	void OnTriggerStay2D (Collider2D other)
	{
		
		// Clearing the flag after one event means a press fires at most one event, even when
		// several event triggers overlap.
		if (actionButtonPresed == true && other.tag == "Event") {
			other.GetComponent<Event>().PlayEvent(); 
			actionButtonPresed = false;
		}
	}
	
}
