/*
 * Runs one conversation at a time in speech bubbles. SetText packs the guest line, player reply
 * and thought, and StartText shows them in turn, each typed out one character at a time and held
 * for a time based on its length. canTalk stays false from the first bubble until the thought
 * bubble closes, so requests that arrive meanwhile are dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class TextController : MonoBehaviour {

	public GameObject bubbleOther;
	public GameObject bubblePlayer;
	public GameObject bubbleThought;

	public AudioClip textWav;

	public TextMesh otherText;
	public TextMesh playerText;
	public TextMesh playerThougt;

	private string otherString;
	private string playerString;
	private string thoughtString;

	float textSpeed = 0.01f;
	float testTimer = 2;

	bool canTalk = true;
	
	
	private static TextController instance;
	
	public static TextController Instance {
		get {
			return instance;
		}
	}


	public void SetText (string otherS, string playerS, string playerT, Vector3 postion) {
		if (canTalk) {
			// The bubble and its text are placed at fixed offsets up and to the right of the
			// speaker's position.
			bubbleOther.transform.position = postion + new Vector3 (0.95f, 0.75f, bubbleOther.transform.position.z);
			otherText.transform.position = postion + new Vector3 (0.35f, 0.95f, otherText.transform.position.z);
			string[] parms = { otherS, playerS, playerT } ;

			// A coroutine started by name takes a single argument, so the three strings travel as
			// one array.
			StartCoroutine("StartText", parms);

		}
	}
	
	IEnumerator StartText (string[] parms)
	{
		otherString = parms[0];
		playerString = parms[1];
		thoughtString = parms[2];

		canTalk = false;

		ClearAllText ();
		bubbleOther.renderer.enabled = true;
		StartCoroutine ("TypeOtherText", 0);

		// Integer division comes before the clamp. A 27-character line waits 27/8 = 3 s, a line
		// under 8 characters rounds to 0 and waits 1 s, and anything from 40 characters waits 5 s.
		yield return new WaitForSeconds (Mathf.Clamp (parms[0].Length/8, 1, 5));

		ClearAllText ();
		bubbleOther.renderer.enabled = false;
		bubblePlayer.renderer.enabled = true;
		StartCoroutine ("TypePlayerText", 0);

		yield return new WaitForSeconds (Mathf.Clamp (parms[1].Length/8, 1, 5));
		ClearAllText ();
		bubblePlayer.renderer.enabled = false;
		StartCoroutine ("StartThought", parms[2]);
	}

	IEnumerator StartThought (string thought)
	{
		thoughtString = thought;
		canTalk = false;
		bubbleThought.renderer.enabled = true;
		StartCoroutine ("TypeThoughtText", 0);

		// An empty thought still shows the thought bubble for the 1 s minimum.
		yield return new WaitForSeconds (Mathf.Clamp (thought.Length/8, 1, 5));
		ClearAllText ();
		bubbleThought.renderer.enabled = false;

		canTalk = true;
	}
	
	IEnumerator TypeOtherText (int i)
	{
		yield return new WaitForSeconds (textSpeed);
		if (i < otherString.Length) {

			if (textWav) {
				// Plays textWav on characters 1, 4, 7 and so on, because i is checked before it is
				// incremented.
				if (i % 3 == 0) {
					AudioSource.PlayClipAtPoint (textWav, Vector3.zero);
				}
			}
			i++;
			otherText.text = otherString.Substring (0, i);
			// Each call reveals one more character and restarts itself after textSpeed until the
			// whole string is shown.
			StartCoroutine ("TypeOtherText", i);
		}
	}

	IEnumerator TypePlayerText (int i)
	{
		yield return new WaitForSeconds (textSpeed);
		
		if (i < playerString.Length) {
			
			if (textWav) {
				if (i % 3 == 0) {
					AudioSource.PlayClipAtPoint (textWav, Vector3.zero);
				}
			}
			i++;
			playerText.text = playerString.Substring (0, i);
			StartCoroutine ("TypePlayerText", i);
		}
	}

	IEnumerator TypeThoughtText (int i)
	{
		yield return new WaitForSeconds (textSpeed);
		
		if (i < thoughtString.Length) {
			if (textWav) {
				if (i % 3 == 0) {
					AudioSource.PlayClipAtPoint (textWav, Vector3.zero);
				}
			}
			i++;
			playerThougt.text = thoughtString.Substring (0, i);
			StartCoroutine ("TypeThoughtText", i);
		}
	}

	/// <summary>
	/// Lets a thought be shown on its own, under the same canTalk gate as SetText.
	/// </summary>
	public void StartPlayerThought (string s) {
		if (canTalk) {
			StartCoroutine ("StartThought", s);
		}
	}

	public void ClearAllText()
	{
		playerText.text = string.Empty;
		otherText.text = string.Empty;
		playerThougt.text = string.Empty;
	}

	// Use this for initialization
	void Awake () {
		// The first TextController to wake becomes the shared instance, and later ones are not
		// registered.
		if (instance == null) {
			instance = this;
		}
		
		ClearAllText ();
	}
}
