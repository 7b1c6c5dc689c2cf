/*
 * Checks what the robot takes in: gun pickups raising the weapon level, orbs for life, fire rate
 * and bullet power, the timed power orbs, and orbs dropped by parachutes and broken buildings. Orb
 * prefabs come from the building prefab's powerBuilding. The timed orbs are made by retagging a
 * life orb, so the tag alone selects the effect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
	/// <summary>
	/// Picks the one of the building's three orb prefabs that has the tag, and Single throws if
	/// none or more than one match.
	/// </summary>
	static GameObject Orb (icemaker spawner, string tag)
	{
		powerBuilding building = spawner.buildings.GetComponent<powerBuilding> ();
		return new [] { building.orb1, building.orb2, building.orb3 }.Single (orb => orb.tag == tag);
	}

	[Fact]
	public void PickupsRaiseTheWeaponLevelAndOrbsTheirStatsAndPowers ()
	{
		Play ();
		icemaker spawner = Quiet ();
		MissionController.CurrentMission = 5;
		GameObject powerup = spawner.battleShip.GetComponent<bigShipMovements> ().gun1;
		// The first gun1 raises the weapon level to 2 and leaves no object named gun1. A second
		// one makes a gun1 object appear and completes mission 5.
		Spawn (powerup, 0, 0);
		Engine.Frame ();
		Assert.Equal (2, topBody.weaponLvl);
		Assert.Null (GameObject.Find ("gun1"));
		Spawn (powerup, 0, 0);
		Engine.Frame ();
		Assert.NotNull (GameObject.Find ("gun1"));
		Assert.Equal (1, MissionController.MissionStatusVal);
		Assert.Empty (Tagged ("powerup"));

		// From 1000, the life orb adds 300. The rate and strength orbs set shootRate to 1.0 and
		// bulletPower to 2, and each of the three plays the magic sound.
		DragonCaller.life = 1000;
		Spawn (Orb (spawner, "lifeorb"), 0, -2);
		Spawn (Orb (spawner, "rateorb"), 0, -2);
		Spawn (Orb (spawner, "strengthorb"), 0, -2);
		Engine.Frame ();
		Assert.Equal (1300, DragonCaller.life);
		Assert.Equal (1.0f, DragonCaller.shootRate, 0.001f);
		Assert.Equal (2, DragonCaller.bulletPower);
		Assert.Equal (3, Count ("sound magic"));

		// A life orb retagged redRoboorb turns on zero damage mode and sets the legs' green to
		// 0.2. Within 15 seconds it has ended and the top's green is back to 1.
		Spawn (Orb (spawner, "lifeorb"), 0, -2).tag = "redRoboorb";
		Engine.Frame ();
		Assert.True (robomovement.redRobo);
		Assert.True (Drawn ("label Zero Damage Mode"));
		Assert.Equal (0.2f, GameObject.Find ("legs").GetComponent<Renderer> ().material.color.g);
		Engine.Wait (15);
		Assert.False (robomovement.redRobo);
		Assert.Equal (1, GameObject.Find ("top").GetComponent<Renderer> ().material.color.g);
	}

	[Fact]
	public void TheLifeOrbFillsLifeTo2099FromAbove1500 ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// From 1600, which is above 1500, the life orb fills life to 2099 instead of adding 300,
		// which would give 1900.
		DragonCaller.life = 1600;
		Spawn (Orb (spawner, "lifeorb"), 0, -2);
		Engine.Frame ();
		Assert.Equal (2099, DragonCaller.life);
	}

	[Fact]
	public void TimedOrbsLastSevenSecondsWithTheirMessages ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// For each timed orb its message shows and one of the three flags turns on, and all three
		// flags are off again after seven seconds.
		var orbs = new Dictionary<string, string> { { "bullet3orb", "Bullet++" }, { "bulletFastorb", "Rate++++" }, { "bulletOorb", "O-Bullet" } };
		foreach (var orb in orbs) {
			Spawn (Orb (spawner, "lifeorb"), 0, -2).tag = orb.Key;
			Engine.Frame ();
			Assert.True (Drawn ("label " + orb.Value));
			Assert.True (robomovement.bullet3 || robomovement.bulletFast || robomovement.bulletO);
			Engine.Wait (7);
			Assert.False (robomovement.bullet3 || robomovement.bulletFast || robomovement.bulletO);
		}
	}

	[Fact]
	public void AShotParachuteDropsItsRandomOrbToTheRobot ()
	{
		Play ();
		icemaker spawner = Quiet ();
		GameObject parachute = Spawn (spawner.parachut, 3.5f, 2.5f);
		Engine.Wait (0.5f);
		Assert.InRange (parachute.transform.position.y, 2.6f, 2.7f);
		Engine.Wait (0.5f);
		GameObject orb = parachute.transform.FindChild ("orb").gameObject;
		// The orb's tag is random, so the expected message and sprite are looked up from it. The
		// sprite name is orb plus the tag's 1-based place in this order, so bulletOorb gives orb3.
		var messages = new Dictionary<string, string> {
			{ "lifeorb", "LIFE+" }, { "bullet3orb", "Bullet++" }, { "bulletOorb", "O-Bullet" }, { "bulletFastorb", "Rate++++" }, { "redRoboorb", "Zero Damage Mode" }
		};
		string message = messages [orb.tag];
		Assert.Equal ("orb" + (messages.Keys.ToList ().IndexOf (orb.tag) + 1), orb.GetComponent<SpriteRenderer> ().sprite.name);
		// The hit clears the parachute's sprite, and within 0.6 seconds the orb is gone and its
		// message shows.
		Shoot ("bullet", parachute);
		Assert.Null (parachute.GetComponent<SpriteRenderer> ().sprite);
		Engine.Wait (0.6f);
		Assert.Null (GameObject.Find ("orb"));
		Assert.True (Drawn ("label " + message));
	}

	[Fact]
	public void ABuildingBreaksOnTheFifthHitAndDropsAnOrb ()
	{
		Play ();
		icemaker spawner = Quiet ();
		MissionController.CurrentMission = 7;
		GameObject building = Spawn (spawner.buildings, 200, -3);
		Engine.Frame ();
		Assert.Contains (building.GetComponent<SpriteRenderer> ().sprite.name, new [] { "p1", "q1", "r1", "s1" });
		// Four hits leave the building standing. The fifth removes it, completes mission 7 and
		// brings the blast count to five, one per hit, and exactly one strength or life orb is
		// left at its x.
		for (int i = 0; i < 4; i++) {
			Shoot ("bullet", building);
		}
		Assert.NotNull (GameObject.Find ("building(Clone)"));
		Shoot ("bullet", building);
		Assert.Null (GameObject.Find ("building(Clone)"));
		Assert.Equal (1, MissionController.MissionStatusVal);
		Assert.Equal (5, Count ("sound BLAST"));
		GameObject orb = Engine.Live ().Single (go => go.tag == "strengthorb" || go.tag == "lifeorb");
		Assert.Equal (building.transform.position.x, orb.transform.position.x);
	}
}
