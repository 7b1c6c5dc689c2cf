/*
 * Tests for the robot shop screen, driven through the GameTest helpers: Shop and Play open
 * screens, Engine.Click and Engine.Wait simulate taps and elapsed time, Drawn checks GUI output,
 * and events records sounds and scene loads in order. Each test asserts on the DragonCaller static
 * fields, on PlayerPrefs and on scene object positions. Money and unlock keys are set in
 * PlayerPrefs before Shop so the screen reads them on opening.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Resolves a slash-separated path: the first name with GameObject.Find, each later name as a
	/// child of the previous one. FindChild is used because GameObject.Find only returns active
	/// objects, and gun_1 under gun is inactive.
	/// </summary>
	static GameObject Find (string path)
	{
		string[] names = path.Split ('/');
		Transform t = GameObject.Find (names [0]).transform;
		for (int i = 1; i < names.Length; i++) {
			t = t.FindChild (names [i]);
		}
		return t.gameObject;
	}

	[Fact]
	public void NextShowsTheNextRobotWithItsStatsAndSlidesItIn ()
	{
		Shop ();
		Engine.Wait (5);
		Engine.Click ("NEXT");
		Assert.True (Drawn ("label NICKEL BOT"));
		Assert.True (Drawn ("label ******"));
		Assert.Equal (900, DragonCaller.life);
		Assert.Equal (0.8f, DragonCaller.shootRate);
		Assert.Equal ("sound btn_yes", events [events.Count - 1]);
		// After 1.5 seconds the slide has finished: the chosen robot is at x 0, and the default
		// and red robots sit at -10 and 10.
		Engine.Wait (1.5f);
		Assert.Equal (0, Find ("roboGreen").transform.position.x);
		Assert.Equal (-10, Find ("roboDef").transform.position.x);
		Assert.Equal (10, Find ("roboRed").transform.position.x);
	}

	[Fact]
	public void NextWaitsFiveSecondsThenOneAndSevenTenthsAndWrapsFromSixToOne ()
	{
		Shop ();
		// This click comes before the 5-second wait and leaves btnVal at 1. After the wait, two
		// quick clicks advance it only once, to 2.
		Engine.Click ("NEXT");
		Assert.Equal (1, DragonCaller.btnVal);
		Engine.Wait (5);
		Engine.Click ("NEXT");
		Engine.Click ("NEXT");
		Assert.Equal (2, DragonCaller.btnVal);
		// Waiting 1.7 seconds before each click lets every click count, so i from 3 to 6 takes
		// btnVal to 6.
		for (int i = 3; i <= 6; i++) {
			Engine.Wait (1.7f);
			Engine.Click ("NEXT");
		}
		Assert.True (Drawn ("label BLACK ALLOY BOT"));
		Assert.Equal (3, DragonCaller.defence);
		Engine.Wait (1.7f);
		Engine.Click ("NEXT");
		Assert.Equal (1, DragonCaller.btnVal);
		Assert.True (Drawn ("label STEEL BOT"));
		Assert.Equal (600, DragonCaller.life);
	}

	[Fact]
	public void BuyingTakesThePriceAndShowsPlay ()
	{
		PlayerPrefs.SetInt ("MONEY", 60000);
		Shop ();
		Engine.Wait (5);
		Engine.Click ("NEXT");
		// Buying takes the price: 60000 - 50000 leaves 10000.
		Assert.True (Drawn ("label For 50000 $"));
		Engine.Click ("buy");
		Assert.Equal (10000, PlayerPrefs.GetInt ("MONEY"));
		Assert.Equal (1, PlayerPrefs.GetInt ("lockg1"));
		Assert.True (Drawn ("button Play"));
	}

	[Fact]
	public void BuyingShortOfMoneyShowsLowMoneyForTwoSecondsAndTakesNothing ()
	{
		PlayerPrefs.SetInt ("MONEY", 100);
		Shop ();
		Engine.Wait (5);
		Engine.Click ("NEXT");
		// 100 is below the 50000 price, so money and lockg1 stay unchanged. After 2 seconds the
		// label shows the balance again.
		Engine.Click ("buy");
		Assert.True (Drawn ("label Low Money!"));
		Assert.Equal ("sound btn_no", events [events.Count - 1]);
		Assert.Equal (100, PlayerPrefs.GetInt ("MONEY"));
		Assert.Equal (0, PlayerPrefs.GetInt ("lockg1"));
		Engine.Wait (2);
		Assert.True (Drawn ("label 100"));
	}

	[Fact]
	public void GunsAreBoughtInTurnAndShownOnTheRobot ()
	{
		PlayerPrefs.SetInt ("MONEY", 16000);
		Shop ();
		Engine.Click ("unlock 50caliber");
		// Costs chain: 16000 - 5000 = 11000, then 11000 - 10000 = 1000, which cannot pay for the
		// plazma gun.
		Assert.Equal (11000, PlayerPrefs.GetInt ("MONEY"));
		Assert.True (Drawn ("button Unlock Launcher cost :10000$"));
		Assert.False (Find ("roboDef/gun/gun_1").activeSelf);
		Assert.True (Find ("roboDef/player_top/gun_1").activeSelf);
		Assert.True (DragonCaller.WL1);
		Engine.Click ("unlock launcher");
		Assert.Equal (1000, PlayerPrefs.GetInt ("MONEY"));
		Assert.True (DragonCaller.WL2);
		Engine.Click ("unlock plazma");
		Assert.True (Drawn ("label Low Money!"));
		Assert.False (DragonCaller.WL3);
		Assert.Equal (0, PlayerPrefs.GetInt ("roboDefgun3"));
	}

	[Fact]
	public void MusicAndFxTogglesAreSavedAndHonoured ()
	{
		Shop ();
		Engine.Click ("music: on");
		Engine.Click ("fx: on");
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.Equal (1, PlayerPrefs.GetInt ("fx"));
		Assert.Null (GameObject.Find ("Music"));
		// Clearing events means the check below sees only sounds played after Play.
		events.Clear ();
		Play ();
		Assert.DoesNotContain ("sound btn_yes", events);
		Assert.False (GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled);
		Assert.False (GameObject.Find ("legs").GetComponent<AudioSource> ().enabled);
		Shop ();
		Engine.Click ("music: off");
		Assert.NotNull (GameObject.Find ("Music"));
		Engine.Click ("fx: off");
		Assert.Equal ("sound btn_yes", events [events.Count - 1]);
	}

	[Fact]
	public void PlayShowsTheTutorialAndATapLoadsTheGameThroughTheSplash ()
	{
		Shop ();
		Engine.Click ("buy");
		Engine.Click ("play");
		Assert.True (GameObject.Find ("tuts").activeSelf);
		// Only a blank button is drawn, and it is tapped by clicking an empty label.
		Assert.Equal (new [] { "button  " }, GUI.Drawn);
		Engine.Click ("");
		Assert.Equal ("scene 2", events [events.Count - 1]);
		// Waits of 0.98 and then 0.04 seconds bracket the one-second point, when the loaded level
		// switches from 2 to 1.
		Engine.Wait (0.98f);
		Assert.Equal (2, Application.loadedLevel);
		Engine.Wait (0.04f);
		Assert.Equal (1, Application.loadedLevel);
	}
}
