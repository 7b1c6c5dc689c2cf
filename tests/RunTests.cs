/*
 * Checks a run over time: the robot, the camera and the background layers each moving at their own
 * rate, the HUD labels, and the second at which the spawner first brings each enemy kind.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void TheRobotWalksTheCameraAndLayersFollowAndTheHudCounts ()
	{
		// The money lets Play buy the robot one NEXT along, whose legs have the checked colour.
		PlayerPrefs.SetInt ("MONEY", 50000);
		Play (1);
		float robot = Robot.transform.position.x, sky = GameObject.Find ("sky").transform.position.x;
		float level3 = GameObject.Find ("bldglvl3").transform.position.x;
		// In 20 seconds the robot moves 50, or 2.5 a second, and the camera stays 5 ahead of it,
		// while the sky moves 45 and the third building layer 30.
		Engine.Wait (20);
		Assert.Equal (robot + 50, Robot.transform.position.x, 0.05f);
		Assert.Equal (Robot.transform.position.x + 5, GameObject.Find ("Main Camera").transform.position.x, 0.05f);
		Assert.Equal (sky + 45, GameObject.Find ("sky").transform.position.x, 0.05f);
		Assert.Equal (level3 + 30, GameObject.Find ("bldglvl3").transform.position.x, 0.05f);
		Assert.True (Drawn ("label LEVEL : 3"));
		Assert.Contains (GUI.Drawn, d => d == "label TIME : 20" || d == "label TIME : 21");
		Assert.Contains ("label KILL POINTS : " + robomovement.killPoints, GUI.Drawn);
		Color legs = GameObject.Find ("legs").GetComponent<Renderer> ().material.color;
		Assert.Equal (0.34f, legs.r);
		Assert.Equal (0.4f, legs.b);
	}

	[Fact]
	public void TheSpawnerBringsEachKindOnItsScheduleAheadOfTheCamera ()
	{
		Play ();
		var kinds = new Dictionary<string, float> {
			{ "soldier", 1 }, { "bomb", 5 }, { "parachute", 7 }, { "building", 15 }, { "helicopter", 16 }, { "jeep", 30 }, { "jet", 30 },
			{ "battleship", 35 }, { "tank", 60 }, { "turret", 70 }, { "supertank", 100 }, { "bomberjet", 200 }
		};
		var first = new Dictionary<string, float> ();
		// Life is refilled each second so the robot lives through 200 seconds. Each kind must
		// first appear on its listed second and more than 5 units ahead of the camera.
		for (int second = 1; second <= 200; second++) {
			DragonCaller.life = 2099;
			Engine.Wait (1);
			float camera = Camera.main.transform.position.x;
			foreach (GameObject go in Engine.Live ().Where (go => kinds.ContainsKey (go.tag) && !first.ContainsKey (go.tag))) {
				first [go.tag] = second;
				Assert.True (go.transform.position.x > camera + 5, go.tag);
			}
		}
		Assert.Equal (kinds, first);
	}
}
