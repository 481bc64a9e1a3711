/*
 * Shows dirt as a sprite whose alpha follows dirtLevel every frame, so 0 is invisible and 1 is
 * opaque. Awake starts the dirt climb, and PlayEvent cleans it unless stopDirt is set.
 */
using UnityEngine;

public class EventDirt : Event
{

	SpriteRenderer dirtRend;

	void Awake ()
	{
		dirtRend = GetComponent<SpriteRenderer> ();
		StartCoroutine ("Dirtied");
	}

	// Use this for initialization
	void Start () {
		alphaChange = dirtRend.color;
		Debug.Log (alphaChange);
	}
	
	public override void PlayEvent ()
	{
		if (!GameController.Instance.stopDirt) {
			CleanedUp ();
			Debug.Log ("Cleaned");
		}
	}
	
	// Update is called once per frame
	void Update () {
		alphaChange = dirtRend.color;
		alphaChange.a = dirtLevel;
		dirtRend.color = alphaChange;
	}
}
