using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// the tests share the engine's time, input and the game's singletons
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the example's flat and plays it through typed commands, reading what a player sees and hears.
public class JobTests
{
	readonly StringWriter seen = new StringWriter ();

	public JobTests ()
	{
		Console.SetOut (seen);
		UnityEngine.Random.seed = 3;
		Flat.Load ();
	}

	string Play (params string[] commands)
	{
		foreach (string command in commands) Flat.Do (command);
		return seen.ToString ();
	}

	static string[] Times (string text, string pattern)
	{
		return text.Split ('\n').Where (l => l.StartsWith ("[") && Regex.IsMatch (l, pattern)).Select (l => l.Substring (1, 7).Trim ()).ToArray ();
	}

	static GameController Game { get { return GameController.Instance; } }
	static string Guest (int i) { return Game.agents[i].name + "(Clone)"; }

	// the evening's guests are in: four of them, at the door 5 s after the intercom is answered at 62 s
	const string AtLobby = "wait 62", Answer = "use PhoneTrigger", ToDoor = "wait 6", Open = "use DoorTrigger";

	[Fact]
	public void StartFindsTheFlatShufflesAndHidesTheLobby ()
	{
		string seen = Play ("wait 1");
		Assert.Equal (new[] { "Player", "PhoneTrigger", "DoorTrigger" }, new Component[] { Game.player, Game.phone, Game.door }.Select (c => c.gameObject.name));
		// the shuffle leaves nobody in their place
		string[] guests = { "AgentMusial", "AgentPeter", "AgentSarah", "AgentWendy", "AgentZac" };
		Assert.All (Enumerable.Range (0, 5), i => Assert.NotEqual (guests[i], Game.agents[i].name));
		Assert.Equal (guests, Game.agents.Select (a => a.name).OrderBy (n => n));
		Assert.All (Enumerable.Range (0, 4), i => Assert.NotEqual ("LobbyPerson" + (i + 1), Game.lobyPeople[i].name));
		Assert.Equal (new[] { "0.00", "0.00", "0.00", "0.00" }, Times (seen, @"LobbyPerson\d hidden"));
	}

	[Fact]
	public void TheEveningBringsGuestsToTheLobbyThenFadesOut ()
	{
		string seen = Play ("wait 110");
		Assert.Equal (new[] { "15.00", "45.00", "53.00", "61.00" }, Times (seen, @"LobbyPerson\d shown"));
		Assert.Equal (Enumerable.Range (3, 18).Select (i => (i * 5).ToString ("F2")), Times (seen, "sound Buzz"));
		Assert.Equal (new[] { "101.00" }, Times (seen, "Black fades in"));
		Assert.Equal (new[] { "102.50" }, Times (seen, "level 3 loads"));
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void AnsweringTheIntercomSendsTheLobbyToTheDoor ()
	{
		string seen = Play ("wait 16", Answer, "wait 10", Open, "wait 4");
		Assert.Equal (new[] { "15.00" }, Times (seen, "sound Buzz"));
		Assert.Equal (new[] { "16.02" }, Times (seen, "Phone animates ringing = False"));
		Assert.Equal (new[] { "0.00", "21.02" }, Times (seen, @"LobbyPerson\d hidden").Distinct ());
		// the bell rings every 2 s until the door opens at 26.06
		Assert.Equal (new[] { "21.02", "23.02", "25.02" }, Times (seen, "sound DoorTriggerOn"));
	}

	[Fact]
	public void TheCatererRingsTwentySecondsAfterTheOrderAndBringsTheFood ()
	{
		string seen = Play (Answer, "wait 21", Open);
		Assert.Contains ("OtherText: Good evening, this is your catering service.", seen);
		Assert.Equal (new[] { "20.02" }, Times (seen, "sound DoorTriggerOn"));
		Assert.Equal (new[] { "21.06" }, Times (seen, @"CateringFood\(Clone\) created"));
	}

	[Fact]
	public void OpeningTheDoorBringsInTheWaitingGuestsInTheShuffledOrder ()
	{
		string seen = Play (AtLobby, Answer, ToDoor, Open, "wait 2");
		Assert.Single (Times (seen, "DoorAnimation animates open"));
		Assert.Equal (Enumerable.Range (0, 4).Select (Guest), Regex.Matches (seen, @"(\w+\(Clone\)) created").Select (m => m.Groups[1].Value));
		Assert.Contains ("PlayerThought: Door", seen);
	}

	[Fact]
	public void GuestsAnswerWithOneOfTheirOtherLinesAndMusialWalks ()
	{
		Play (AtLobby, Answer, ToDoor, Open, "wait 20");
		Assert.Equal (new Vector3 (9.4f, 9.1f, 0).ToString (), GameObject.Find ("AgentMusial(Clone)").transform.position.ToString ());
		string guest = Guest (Game.agents[0].name == "AgentMusial" ? 1 : 0);
		string seen = Play ("use " + guest, "wait 12");
		var lines = (string[])typeof (Agent).GetField ("agentText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (GameObject.Find (guest).GetComponent<Agent> ());
		Assert.Contains (Regex.Match (seen, "OtherText: (.*)").Groups[1].Value, lines.Skip (1).Select (l => l.Replace ("\n", " ")));
		Assert.Equal (new[] { "walking = True", "walking = False" }, Regex.Matches (seen, @"AgentMusial\(Clone\) animates (.*)").Select (m => m.Groups[1].Value));
	}

	[Fact]
	public void ADialogueTypesTheGuestLineTheReplyAndTheThoughtInTurn ()
	{
		string seen = Play (Answer, "wait 11");
		Assert.Equal (new[] { "0.02", "5.02", "7.02" }, Times (seen, @"Bubble\w+ shown"));
		Assert.Equal (new[] { "5.02", "7.02", "10.02" }, Times (seen, @"Bubble\w+ hidden"));
		Assert.Equal (new[] { "OtherText: Good evening, this is your catering service.", "PlayerText: One HUGE sandwich!", "PlayerThought: Better get here in time." },
			Regex.Matches (seen, @"\w+Text: .*|PlayerThought: .*").Select (m => m.Value));
		// a text sound every third letter of 44, 18 and 24
		Assert.Equal (15 + 6 + 8, Times (seen, "sound TextBlip").Length);
	}

	[Fact]
	public void DoorFridgeSinkTableAndTrashCanGiveTheirThought ()
	{
		string seen = Play (Open, "wait 1", "use Fridge", "wait 1", "use Sink", "wait 1", "use Table", "wait 1", "use TrashCan", "wait 1");
		Assert.Equal (new[] { "Door", "Fridge", "Sink", "Table", "Trash Can" }, Regex.Matches (seen, "PlayerThought: (.*)").Select (m => m.Groups[1].Value));
		Assert.Equal (5, Times (seen, "BubbleThought hidden").Length);
	}

	[Fact]
	public void DirtGrowsAndUsingItCleansIt ()
	{
		string seen = Play ("wait 100");
		float[] levels = Regex.Matches (seen, @"Dirt1 color RGBA\(.*, (.*)\)").Select (m => float.Parse (m.Groups[1].Value)).ToArray ();
		Assert.True (levels.Length > 1 && levels.Zip (levels.Skip (1), (a, b) => a < b).All (x => x));
		seen = Play ("use Dirt1");
		Assert.Contains ("sound Dirt1Clean", seen);
		Assert.True (GameObject.Find ("Dirt1").GetComponent<EventDirt> ().dirtLevel <= 0.3f);
	}

	[Fact]
	public void StopDirtStopsDirtAndCleaning ()
	{
		GameObject.Find ("GameController").GetComponent<GameController> ().stopDirt = true;
		string seen = Play ("wait 60", "use Dirt1", "use Sink");
		Assert.Equal (3, Regex.Matches (seen, @"Dirt\d color RGBA\(1.000, 1.000, 1.000, 0.000\)").Count);
		Assert.DoesNotContain ("Dirt1Clean", seen);
		Assert.Contains ("sound SinkClean", seen);
	}

	[Fact]
	public void TheStoveServesAGoodTurkeyWhenUsedAsItBeeps ()
	{
		string seen = Play ("use Stove", "wait 31", "use Stove", "wait 10", "use Stove");
		Assert.Equal (new[] { "20.02", "30.02", "35.02" }, Times (seen, "sound OvenBeep"));
		Assert.Equal (new[] { "30.02" }, Times (seen, "StoveAnimation shown"));
		Assert.Equal (new[] { "31.06" }, Times (seen, @"Turkey\(Clone\) created"));
		Assert.Contains ("GoodTurkey(Clone) created", seen);
	}

	[Fact]
	public void TheStoveServesNothingBeforeItBeepsAndABadTurkeyAfter35s ()
	{
		string seen = Play ("use Stove", "wait 25", "use Stove", "wait 11", "use Stove");
		Assert.Equal (new[] { "36.10" }, Times (seen, @"Turkey\(Clone\) created"));
		Assert.Contains ("BadTurkey(Clone) created", seen);
	}

	[Fact]
	public void TheTvFlipsThroughItsChannels ()
	{
		string seen = Play ("use TV", "use TV", "use TV", "use TV", "wait 0.1");
		Assert.Equal (new[] { "Cartoons", "Sports", "Science" }, Regex.Matches (seen, @"(\w+)\(Clone\) plays \1Sound").Select (m => m.Groups[1].Value));
		Assert.Equal (new[] { "Cartoons", "Sports" }, Regex.Matches (seen, @"(\w+)\(Clone\) stops \1Sound").Select (m => m.Groups[1].Value));
		Assert.Equal (2, Times (seen, @"\(Clone\) destroyed").Length);
		GameObject.Find ("TV").GetComponent<EventTv> ().StartCoroutine ("SoundPlay");
		// the use after Science turns it off: the picture goes and the on sound stops
		seen = Play ("wait 2.5", "use TV", "wait 2.5");
		Assert.Equal (new[] { "0.26", "1.26", "2.26" }, Times (seen, "sound TVOn"));
		Assert.Equal (3, Times (seen, @"\(Clone\) created").Length);
		Assert.Equal (3, Times (seen, @"\(Clone\) destroyed").Length);
	}

	[Fact]
	public void TheAxesMoveJackiAndHerViewsFollow ()
	{
		string seen = Play ("move 0 1 1");
		Transform jacki = GameObject.Find ("Player").transform;
		Assert.InRange (jacki.position.y, 10, 11);
		Assert.InRange (2 * Math.Atan2 (jacki.rotation.z, jacki.rotation.w) * Mathf.Rad2Deg, 89, 91);
		Assert.Equal (new[] { "PlayerDoor", "PlayerTv", "PlayerFridge", "PlayerOutside", "Player" }, Regex.Matches (seen, @"(\w+) animates walking = True").Select (m => m.Groups[1].Value));
		Assert.Equal (1 * 3.25f + 5.7f, GameObject.Find ("PlayerDoor").transform.position.x, 3);
		Assert.Equal (-1, GameObject.Find ("PlayerTv").transform.localScale.x);
		seen = Play ("move 1 0 2", "wait 2");
		Assert.Equal (-1, GameObject.Find ("PlayerOutside").transform.localScale.x);
		Assert.Contains ("PlayerFridge hidden", seen);
		Assert.Contains ("Player animates walking = False", seen);
	}

	[Fact]
	public void Fire1InATriggerUsesItOnce ()
	{
		Assert.Single (Times (Play ("use Table", "wait 2"), "Event Table"));
	}

	[Fact]
	public void ThePhoneViewShowsInThePhoneTrigger ()
	{
		string seen = Play ("use PhoneTrigger", "move 1 0 1");
		Assert.Equal (new[] { "0.00", "0.40" }, Times (seen, "PlayerPhone (shown|hidden)").Take (2));
	}

	[Fact]
	public void PhoneRingRingsEveryTwoSeconds ()
	{
		Play ("wait 1");
		Game.PhoneRing ();
		string seen = Play ("wait 5");
		Assert.Contains ("Phone animates ringing = True", seen);
		Assert.Equal (new[] { "1.00", "3.00", "5.00" }, Times (seen, "sound PhoneTriggerOn"));
	}

	[Fact]
	public void TheClockHandsTurn ()
	{
		Assert.Contains ("the clock's hands at -1° and -12°", Play ("wait 10"));
	}

	[Fact]
	public void TriggersAndWallsDrawTheirGizmos ()
	{
		Play ("wait 1");
		Engine.DrawGizmos ();
		Assert.Contains ("gizmo cube RGBA(0.000, 1.000, 0.500, 0.500) at (7.20, 9.60, 0.00) size (0.40, 0.40, 0.00)", seen.ToString ());
		Assert.Contains ("gizmo cube RGBA(1.000, 0.500, 0.000, 0.500) at (8.75, 10.00, 0.00) size (4.30, 0.20, 0.00)", seen.ToString ());
	}

	[Fact]
	public void ThePhoneWithNobodyInTheLobbyOrdersCateringOnlyOnce ()
	{
		string seen = Play (Answer, "wait 12", Answer, "wait 8");
		Assert.Single (Times (seen, "sound PhoneTriggerOn"));
		Assert.Equal (new[] { "20.02" }, Times (seen, "sound DoorTriggerOn"));
	}

	[Fact]
	public void TheDoorOpenedWithNobodyThereOnlyGivesTheThought ()
	{
		string seen = Play (Open, "wait 2");
		Assert.DoesNotContain ("animates open", seen);
		Assert.DoesNotContain ("created", seen);
		Assert.Contains ("PlayerThought: Door", seen);
	}

	[Fact]
	public void OneDialogueAtATime ()
	{
		Play (AtLobby, Answer, ToDoor, Open, "wait 2");
		string seen = Play ("use " + Guest (0), "use " + Guest (0), "use Sink", "wait 12");
		Assert.Single (Regex.Matches (seen, "OtherText: "));
		Assert.Single (Regex.Matches (seen, "PlayerText: "));
		Assert.DoesNotContain ("PlayerThought: Sink", seen);
	}

	[Fact]
	public void GuestsAndTheCatererAtTheDoorRingTwoBellsNotMore ()
	{
		string seen = Play (Answer, "wait 16", Answer, "wait 12");
		Assert.Equal (new[] { "20.02", "21.06", "22.02", "23.06", "24.02", "25.06", "26.02", "27.06", "28.02" }, Times (seen, "sound DoorTriggerOn"));
	}
}
