/*
 * Checks the screens around a run: the death screen with its saved and shown scores, the ads
 * panel, pause, and signing in through the crown to the leaderboard. Die plays for three seconds
 * and then sets life below zero, so the next frame handles the death.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	void Die ()
	{
		Play ();
		Engine.Wait (3);
		DragonCaller.life = -1;
		Engine.Frame ();
	}

	[Fact]
	public void DeathBlowsUpTheRobotAndShowsAndSavesTheScoresThreeSecondsLater ()
	{
		// A saved high score of 1000 is above this short run's score, so it stays 1000, while
		// MAXTIME takes the run's time.
		PlayerPrefs.SetInt ("HIGHSCORE", 1000);
		Die ();
		Assert.True (robomovement.DEAD);
		Assert.True (GameObject.Find ("allBody").activeSelf);
		Assert.Null (GameObject.Find ("top"));
		Assert.True (GameObject.Find ("ads").activeSelf);
		Assert.True (GameObject.Find ("DeadScreen1").activeSelf);
		Assert.Equal (1000, PlayerPrefs.GetInt ("HIGHSCORE"));
		Assert.Equal (robomovement.time, PlayerPrefs.GetInt ("MAXTIME"));
		Assert.True (Drawn ("label Mission:  Failed"));
		Engine.Drag (40);
		Assert.Equal (80, GameObject.Find ("Missions").GetComponent<MissionController> ().scrollPosition.y);
		Assert.DoesNotContain (events, e => e.StartsWith ("error"));
		// The score labels are still absent 2.88 seconds after death and are shown by 3.08
		// seconds.
		Engine.Wait (2.88f);
		Assert.DoesNotContain (GUI.Drawn, d => d.StartsWith ("label Your Kill Points"));
		Engine.Wait (0.2f);
		Assert.True (Drawn ("label High Score : 1000"));
		Assert.True (Drawn ("label Max Time : " + robomovement.time));
		Assert.True (Drawn ("label Your Time : " + robomovement.time));
		Assert.True (Drawn ("label Your Kill Points : " + robomovement.killPoints));
		// Exit reports quit, and play loads scene 1, whose next frame clears the dead flag.
		Engine.Click ("exit");
		Assert.Equal ("quit", events.Last ());
		Engine.Click ("play");
		Assert.Equal ("scene 1", events.Last ());
		Engine.Frame ();
		Assert.False (robomovement.DEAD);
	}

	[Fact]
	public void TheAdsPanelStartsAgainOpensStorePagesAndItsParachutesDrift ()
	{
		Die ();
		Engine.Frame ();
		float y = GameObject.Find ("adsParachut1").transform.position.y, y2 = GameObject.Find ("adsParachut2").transform.position.y;
		// In 0.4 seconds one ads parachute falls 0.09 and the other rises 0.09.
		Engine.Wait (0.4f);
		Assert.Equal (y - 0.09f, GameObject.Find ("adsParachut1").transform.position.y, 0.01f);
		Assert.Equal (y2 + 0.09f, GameObject.Find ("adsParachut2").transform.position.y, 0.01f);
		Engine.Click ("Defenser");
		Engine.Click ("flappy");
		Assert.Equal (2, events.Count (e => e.StartsWith ("url https://play.google.com/store/apps/details?id=")));
		// Start loads scene 2, which moves on to scene 1 within 1.1 seconds.
		Engine.Click ("start");
		Assert.Equal ("scene 2", events.Last ());
		Engine.Wait (1.1f);
		Assert.Equal ("scene 1", events.Last ());
	}

	[Fact]
	public void PauseStopsTimeUntilPlayAndOffersRestartAndExit ()
	{
		Play ();
		// Pause sets the time scale to 0, so the robot's position and the run time hold for two
		// seconds. After play resumes, one second adds exactly 1 to the time.
		Engine.Click ("II");
		Assert.Equal (0, Time.timeScale);
		Assert.True (deadScript.pause);
		Assert.True (GameObject.Find ("DeadScreen2").activeSelf);
		float x = Robot.transform.position.x;
		int time = robomovement.time;
		Engine.Wait (2);
		Assert.Equal (x, Robot.transform.position.x);
		Assert.Equal (time, robomovement.time);
		Engine.Click ("play");
		Assert.Equal (1, Time.timeScale);
		Engine.Wait (1);
		Assert.True (Robot.transform.position.x > x);
		Assert.Equal (time + 1, robomovement.time);
		Engine.Click ("II");
		Engine.Click ("exit");
		Assert.Equal ("quit", events.Last ());
		Engine.Click ("restart");
		Assert.Equal ("scene 1", events.Last ());
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheCrownSignsInOnceThenPostsBothScoresAndShowsTheLeaderboard ()
	{
		Die ();
		// The first crown click signs in and saves onceAuth, and the second posts kill points and
		// time to their boards. The leaderboard is shown twice in all, and dying again keeps the
		// user signed in.
		Engine.Wait (3.1f);
		Engine.Click ("crown");
		Assert.True (Social.localUser.authenticated);
		Assert.Equal (1, PlayerPrefs.GetInt ("onceAuth"));
		Engine.Click ("crown");
		Assert.Contains ("leaderboard LEADERBOARD_SCORE_ID " + robomovement.killPoints, events);
		Assert.Contains ("leaderboard LEADERBOARD_TIME_ID " + robomovement.time, events);
		Assert.Equal (2, Count ("leaderboard shown"));
		Die ();
		Assert.True (Social.localUser.authenticated);
	}
}
