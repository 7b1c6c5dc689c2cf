/*
 * Checks how missions run: the current mission is chosen from saved MissionNumber flags, shown as
 * a label, completed by kills, saved, and listed on the Missions board. Each test seeds
 * PlayerPrefs before Play so the scene reads the flags when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	[Fact]
	public void AMissionIsShownCountedSavedAndListedOnTheBoard ()
	{
		// Missions 1 to 13 are all saved as done except 9, so 9 becomes current.
		for (int i = 1; i <= 13; i++) {
			PlayerPrefs.SetInt ("MissionNumber" + i, i == 9 ? 0 : 1);
		}
		Play ();
		icemaker spawner = Quiet ();
		Assert.Equal (9, MissionController.CurrentMission);
		Assert.True (Drawn ("label Mission:  Blast 3 small Tanks"));
		for (int i = 0; i < 3; i++) {
			Shoot ("playerRocket", Spawn (spawner.tank, 200, 0));
		}
		Engine.Frame ();
		Assert.True (Drawn ("label Mission:  Successful!!"));
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionNumber9"));
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionsCompleted"));
		Engine.Wait (10);
		Assert.DoesNotContain (GUI.Drawn, d => d.StartsWith ("label Mission:"));

		// Opening the board sets the time scale to 0 and lists 13 checked and 30 unchecked
		// entries. Dragging by 40 scrolls by 80, twice the drag.
		Engine.Click ("Missions");
		Assert.Equal (0, Time.timeScale);
		Assert.True (GameObject.Find ("Board").activeSelf);
		Assert.True (Drawn ("label Medals Obtained : 1"));
		Assert.Equal (13, GUI.Drawn.Count (d => d == "texture check"));
		Assert.Equal (30, GUI.Drawn.Count (d => d == "texture uncheck"));
		Assert.True (Drawn ("label Use Shiels 50 times"));
		string time = GUI.Drawn.Single (d => d.StartsWith ("label TIME"));
		Engine.Drag (40);
		Assert.Equal (80, GameObject.Find ("Missions").GetComponent<MissionController> ().scrollPosition.y);
		// The TIME label stays frozen while the board is open and changes again once it closes and
		// time runs.
		Engine.Wait (2);
		Assert.Contains (time, GUI.Drawn);
		Engine.Click ("Missions");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Board"));
		Engine.Wait (1.1f);
		Assert.DoesNotContain (time, GUI.Drawn);
	}

	[Fact]
	public void TheMedalTierPicksItsOnlyUnfinishedMissionAndMission16NeedsFiveBattleships ()
	{
		// With 13 medals the tier covers 14 to 23, and only 16 is unfinished, so it is chosen.
		// Four battleships leave it unsaved, and the fifth saves it and raises the count to 14.
		PlayerPrefs.SetInt ("MissionsCompleted", 13);
		for (int i = 14; i <= 23; i++) {
			PlayerPrefs.SetInt ("MissionNumber" + i, i == 16 ? 0 : 1);
		}
		Play ();
		icemaker spawner = Quiet ();
		Assert.Equal (16, MissionController.CurrentMission);
		robomovement.bulletO = true;
		for (int i = 0; i < 4; i++) {
			Shoot ("bullet", Spawn (spawner.battleShip, 200, 1));
		}
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("MissionNumber16"));
		Shoot ("bullet", Spawn (spawner.battleShip, 200, 1));
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionNumber16"));
		Assert.Equal (14, PlayerPrefs.GetInt ("MissionsCompleted"));
	}
}
