// The host's part, standing in for the Unity player loading Jacki's flat: it creates the objects that the
// scripts find or are handed (no scene file; art is a blank placeholder, every clip a named empty one), runs
// the frames and takes the player's typed commands. What the player sees and hears comes out as printed lines.
using System;
using System.Globalization;
using UnityEngine;

public static class Flat
{
	/// <summary>
	/// Kept after Load so that Do can move Jacki and report her position and both clock hands'
	/// angles after each command.
	/// </summary>
	static GameObject player, hourHand, minuteHand;

	/// <summary>
	/// Loads the flat once, then runs typed lines until input ends (ReadLine gives null) or Do
	/// returns false.
	/// </summary>
	public static void Main ()
	{
		Load ();
		string line;
		while ((line = Console.ReadLine ()) != null && Do (line)) { }
	}

	public static void Load ()
	{
		// Comes before any GameObject is built, because each new GameObject adds itself to
		// Engine.scene in its constructor.
		Engine.NewScene ();
		// the two singletons wake first: the others call them
		GameController game = new GameObject ("GameController").AddComponent<GameController> ();
		TextController text = new GameObject ("TextController").AddComponent<TextController> ();
		text.bubbleOther = Hidden (Make ("BubbleOther", 0, 0));
		text.bubblePlayer = Hidden (Make ("BubblePlayer", 8, 10));
		text.bubbleThought = Hidden (Make ("BubbleThought", 8, 10.5f));
		text.otherText = Make ("OtherText", 0, 0).AddComponent<TextMesh> ();
		text.playerText = Make ("PlayerText", 8, 10).AddComponent<TextMesh> ();
		text.playerThougt = Make ("PlayerThought", 8, 10.5f).AddComponent<TextMesh> ();
		text.textWav = Clip ("TextBlip");

		player = Make ("Player", 8.8f, 9.1f);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D> ().drag = 10;
		player.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		player.AddComponent<Animator> ();
		player.AddComponent<AudioSource> ();
		PlayerController jacki = player.AddComponent<PlayerController> ();
		jacki.playerDoor = Animated (Make ("PlayerDoor", 5.7f, 2));
		jacki.playerTv = Animated (Make ("PlayerTv", 11.5f, 2));
		jacki.playerFridge = Animated (Make ("PlayerFridge", 4.9f, 4));
		// One object, both hidden and animated, is handed to the phone event below as well, so
		// both scripts act on the same phone.
		jacki.playerPhone = Hidden (Animated (Make ("PlayerPhone", 7, 4)));
		jacki.playerOutside = Animated (Make ("PlayerOutside", 10.85f, 4));

		EventPhone phone = Spot<EventPhone> (Make ("PhoneTrigger", 7.2f, 9.6f));
		phone.phoneSprite = Animated (Make ("Phone", 7.2f, 9.8f));
		phone.animatedObjects = new[] { Inactive (Make ("PhoneGlow", 7.2f, 9.9f)) };
		phone.playerPhone = jacki.playerPhone;
		phone.buzClip = Clip ("Buzz");

		EventDoor door = Spot<EventDoor> (Make ("DoorTrigger", 7, 8.6f));
		door.doorAni = Animated (Make ("DoorAnimation", 7, 8.3f));
		door.doorFX = Inactive (Make ("DoorFX", 7, 8.4f));
		door.caterFood = Template ("CateringFood");

		EventStove stove = Spot<EventStove> (Make ("Stove", 8.6f, 9.6f));
		stove.stoveAni = Inactive (Make ("StoveAnimation", 8.6f, 9.8f));
		stove.goodTurk = Template ("GoodTurkey");
		stove.badTurk = Template ("BadTurkey");
		stove.ovenBeep = Clip ("OvenBeep");

		EventTv tv = Spot<EventTv> (Make ("TV", 10.4f, 8.6f));
		string[] channels = { "Cartoons", "Sports", "Science" };
		// Needs tv.channelPics and tv.tvSounds to have at least three slots already; each
		// picture's AudioSource gets the very clip stored in tvSounds, e.g. Sports gets
		// SportsSound.
		for (int i = 0; i < 3; i++) {
			tv.channelPics[i] = Template (channels[i]);
			tv.channelPics[i].AddComponent<AudioSource> ().clip = tv.tvSounds[i] = Clip (channels[i] + "Sound");
		}

		Spot<EventFridge> (Make ("Fridge", 9.2f, 9.6f));
		Spot<EventSink> (Make ("Sink", 9.8f, 9.6f));
		Spot<EventTable> (Make ("Table", 9, 8.6f));
		Spot<EventTrashCan> (Make ("TrashCan", 9.6f, 8.6f));
		Spot<EventDirt> (Make ("Dirt1", 7.8f, 9));
		Spot<EventDirt> (Make ("Dirt2", 10.2f, 9.2f));
		Spot<EventDirt> (Make ("Dirt3", 8.4f, 8.5f));

		// Order matters: agents[0] must be AgentMusial, whose walkSpot the next line sets.
		game.agents = new[] { Guest<AgentMusial> (), Guest<AgentPeter> (), Guest<AgentSarah> (), Guest<AgentWendy> (), Guest<AgentZac> () };
		game.agents[0].GetComponent<AgentMusial> ().walkSpot = new Vector3 (9.4f, 9.1f, 0);
		game.lobyPeople = new GameObject[4];
		// Four people in a row at y 5, with x at 12, 12.5, 13 and 13.5.
		for (int i = 0; i < 4; i++) game.lobyPeople[i] = Make ("LobbyPerson" + (i + 1), 12 + i * 0.5f, 5);
		game.black = new Texture { name = "Black" };

		hourHand = Make ("ClockHour", 9, 10.2f);
		hourHand.AddComponent<Clock_H> ();
		minuteHand = Make ("ClockMinute", 9, 10.2f);
		minuteHand.AddComponent<Clock_M> ();
		// Top and bottom walls are 4.3 wide about x 8.75, so they span 6.6 to 10.9 at y 10 and
		// 8.2; the side walls at x 6.6 and 10.9 are 2 tall about y 9.1, spanning 8.1 to 10.1,
		// closing the room around Jacki's start at (8.8, 9.1).
		Wall (8.75f, 10, 4.3f, 0.2f);
		Wall (8.75f, 8.2f, 4.3f, 0.2f);
		Wall (6.6f, 9.1f, 0.2f, 2);
		Wall (10.9f, 9.1f, 0.2f, 2);
	}

	// runs one typed command; false once the evening is over
	public static bool Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[words.Length];
		bool numbers = true;
		// Checks every word after the first, and n[0] stays 0; a one-word line leaves numbers
		// true.
		for (int i = 1; i < words.Length; i++) numbers &= float.TryParse (words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
		if (words.Length == 0) return true;

		// Takes a name rather than a number, so numbers is not checked; Find matches active
		// objects only, so a name made Inactive, such as PhoneGlow, gets the not-found reply.
		if (words[0] == "use" && words.Length == 2) {
			GameObject target = GameObject.Find (words[1]);
			if (target == null) {
				Console.WriteLine ("no object is named " + words[1]);
				return true;
			}
			// put in its trigger, she presses Fire1: a frame to see it, one to use it
			player.transform.position = target.transform.position;
			// Stopped so that she stays inside the trigger for both frames.
			player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			// Input reports the button down for the next frame only.
			Input.PressButton ("Fire1");
			Engine.Run (2 * Engine.frameTime);
		} else if (words[0] == "wait" && words.Length == 2 && numbers) {
			Engine.Run (n[1]);
		} else if (words[0] == "move" && words.Length == 4 && numbers) {
			Input.SetAxis ("Horizontal", n[1]);
			Input.SetAxis ("Vertical", n[2]);
			Engine.Run (n[3]);
			Input.SetAxis ("Horizontal", 0);
			Input.SetAxis ("Vertical", 0);
		} else {
			// Any unparseable argument gives "bad number", e.g. "wait soon"; otherwise the reply
			// is "unknown command", e.g. "jump", "wait" with no seconds, or "wait 2 3".
			Console.WriteLine ((numbers ? "unknown command: " : "bad number: ") + line);
			return true;
		}
		// Application.LoadLevel sets loadedLevel, so once level 3 is loaded no status line is
		// printed and Main stops reading.
		if (Application.loadedLevel == 3) return false;
		Console.WriteLine (FormattableString.Invariant ($"          Jacki is at {player.transform.position}; the clock's hands at {Angle (hourHand)}° and {Angle (minuteHand)}°"));
		return true;
	}

	static float Angle (GameObject hand)
	{
		Quaternion q = hand.transform.rotation;
		// Reads only z and w, so it gives the turn about the z axis: a turn of θ there has z =
		// sin(θ/2) and w = cos(θ/2), hence 2·atan2(z, w); e.g. 90° gives z = w ≈ 0.7071, so atan2
		// is 45° and the result is 90. Results lie from -360 to 360, rounded to 0.1°.
		return (float)(Math.Round (2 * Math.Atan2 (q.z, q.w) * Mathf.Rad2Deg, 1) + 0.0); // + 0.0: no "-0"
	}

	static GameObject Make (string name, float x, float y)
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		// Every object gets a SpriteRenderer, so Hidden's renderer lookup finds one for any object
		// made here.
		go.AddComponent<SpriteRenderer> ();
		return go;
	}

	static GameObject Template (string name)
	{
		// Built at the origin; copies made by Instantiate take the position passed to it, not this
		// one.
		GameObject go = Make (name, 0, 0);
		Engine.Template (go);
		return go;
	}

	static GameObject Hidden (GameObject go)
	{
		// Only the renderer is turned off; the object stays active, so GameObject.Find still finds
		// it, unlike after Inactive.
		go.renderer.enabled = false;
		return go;
	}

	static GameObject Inactive (GameObject go)
	{
		// Hides it from GameObject.Find and drops any coroutines that scripts on it own.
		go.SetActive (false);
		return go;
	}

	static GameObject Animated (GameObject go)
	{
		go.AddComponent<Animator> ();
		return go;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	// a thing she can use: tagged "Event", with a trigger box and its sounds
	static T Spot<T> (GameObject go) where T : Event, new()
	{
		go.tag = "Event";
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.isTrigger = true;
		box.size = new Vector2 (0.4f, 0.4f);
		T e = go.AddComponent<T> ();
		// The clips are named after the object, e.g. Stove gets StoveOn, StoveOff and StoveClean.
		e.activateSound = Clip (go.name + "On");
		e.deactivateSound = Clip (go.name + "Off");
		e.CleanSound = Clip (go.name + "Clean");
		return e;
	}

	static GameObject Guest<T> () where T : Agent, new()
	{
		GameObject go = Template (typeof (T).Name);
		// Adds the Animator whose "walking" flag Agent sets, then the agent script itself through
		// Spot; the caller gets the GameObject, not the script.
		Spot<T> (Animated (go));
		return go;
	}

	static void Wall (float x, float y, float width, float height)
	{
		GameObject go = Make ("Wall", x, y);
		// Not a trigger, unlike Spot's boxes.
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		go.AddComponent<Wall> ();
	}
}
