/*
 * Drives enemy prefabs against the robot in a played scene and checks their movement, the life
 * they take, how many hits kill them, kill points, mission credit and pickup drops. Each test
 * calls Play, then Quiet, so only the objects it spawns act. Spawn places a prefab relative to the
 * robot, and Shoot drops a tagged trigger shot on a target and runs one frame so the hit lands.
 * Game state such as kill points, life and weapon level is static and is read directly between
 * frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>
	/// Counts live objects with the pop-up clone name, so a pop-up is counted only while it still
	/// exists.
	/// </summary>
	static int PopUps { get { return Engine.Live ().Count (go => go.name == "PointsFly(Clone)"); } }

	[Fact]
	public void ASmallEnemyMovesDrainsLifeAndDiesOfHitsWithPointsAndPopUps ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// Mission 8 is set so the kill below can be checked to raise the mission status to 1.
		MissionController.CurrentMission = 8;
		GameObject jeep = Spawn (spawner.jeep, 200, 0);
		float x = jeep.transform.position.x;
		// Over three seconds the jeep should move 7.5 units left, about 2.5 a second, within 0.05.
		Engine.Wait (3);
		Assert.Equal (x - 7.5f, jeep.transform.position.x, 0.05f);
		// Life starts at 2099 in these tests, and three seconds with the jeep are expected to
		// leave it at 2096 or 2097.
		Assert.InRange (DragonCaller.life, 2096, 2097);
		int points = robomovement.killPoints;
		// Five bullets leave the jeep alive and award nothing, and the sixth kills it for 6
		// points, so points come with the kill and not with each hit.
		for (int i = 0; i < 5; i++) {
			Shoot ("bullet", jeep);
		}
		Assert.Equal (points, robomovement.killPoints);
		Shoot ("bullet", jeep);
		Assert.Equal (points + 6, robomovement.killPoints);
		Assert.Equal (2, PopUps);
		Assert.Equal (1, MissionController.MissionStatusVal);
		Assert.True (jeep.GetComponent<Animator> ().GetBool ("die"));
		Assert.Equal (6, Count ("sound HIT"));
		// One more second finishes the death and removes the jeep.
		Engine.Wait (1);
		Assert.Null (GameObject.Find ("jeep(Clone)"));
	}

	[Fact]
	public void UnitsAheadFireRocketsAndUnitsBehindDoNot ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// A turret 3 units behind the robot stays silent for 1.1 seconds, while one 30 units ahead
		// fires within that time. Its rocket starts half a unit left of it, compared after
		// rounding to whole units.
		Spawn (spawner.greenTurret, -3, -4.3f);
		Engine.Wait (1.1f);
		Assert.Empty (Tagged ("enemyRocket"));
		GameObject turret = Spawn (spawner.greenTurret, 30, -4.3f);
		Engine.Wait (1.1f);
		GameObject rocket = Assert.Single (Tagged ("enemyRocket"));
		Assert.Equal (turret.transform.position.x - 0.5f, rocket.transform.position.x, 0);
	}

	[Fact]
	public void GroundUnitsTouchingTheRobotAreCrushedForPointsButNoMission ()
	{
		Play ();
		icemaker spawner = Quiet ();
		MissionController.CurrentMission = 1;
		int points = robomovement.killPoints;
		// A soldier at the robot's feet is crushed within 0.1 seconds for one point, costs no life
		// and gives no progress on mission 1. A jeep touching the robot costs 60 life instead.
		GameObject soldier = Spawn (spawner.men, 0, -4.2f);
		Engine.Wait (0.1f);
		Assert.Equal (points + 1, robomovement.killPoints);
		Assert.Equal (2099, DragonCaller.life);
		Assert.Equal (0, MissionController.MissionStatusVal);
		Spawn (spawner.jeep, 0, 0);
		Engine.Wait (0.1f);
		Assert.Equal (2099 - 60, DragonCaller.life);
		Engine.Wait (1);
		Assert.Empty (Tagged ("soldier").Concat (Tagged ("jeep")));
	}

	[Fact]
	public void ARocketKillsAtOnceAndOBulletMakesAnyHitKill ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// With the O-bullet flag set, any bullet kills, so one Shoot per enemy is enough here and
		// in later tests.
		robomovement.bulletO = true;
		GameObject rocketHit = Spawn (spawner.jeep, 200, 0), bulletHit = Spawn (spawner.tank, 220, 0);
		Shoot ("playerRocket", rocketHit);
		Shoot ("bullet", bulletHit);
		Assert.True (rocketHit.GetComponent<Animator> ().GetBool ("die"));
		Assert.True (bulletHit.GetComponent<Animator> ().GetBool ("die"));
	}

	[Fact]
	public void EachEnemyCountsTowardItsOwnMissionsOnly ()
	{
		Play ();
		icemaker spawner = Quiet ();
		robomovement.bulletO = true;
		// Maps each prefab to the one mission its kill completes. The jet maps to 0, so no mission
		// expects it, and 0 is left out of the missions tried.
		var own = new Dictionary<GameObject, int> {
			{ spawner.men, 14 }, { spawner.jeep, 20 }, { spawner.tank, 21 }, { spawner.greenTurret, 18 }, { spawner.jet, 0 },
			{ spawner.helicopter, 15 }, { spawner.battleShip, 16 }, { spawner.superTank, 17 }, { spawner.bomberJet, 22 }
		};
		foreach (var kind in own) {
			// Every kind is killed under every listed mission with the status reset each time, 9
			// kinds times 8 missions, and the status becomes 1 only where the mission matches the
			// kind's own.
			foreach (int mission in own.Values.Where (m => m > 0)) {
				MissionController.CurrentMission = mission;
				MissionController.MissionStatusVal = 0;
				Shoot ("bullet", Spawn (kind.Key, 200, 0));
				Engine.Frame ();
				Assert.Equal (mission == kind.Value ? 1 : 0, MissionController.MissionStatusVal);
			}
		}
	}

	[Fact]
	public void ABigEnemyChasesFiresAndDiesDroppingThePickupForTheWeaponLevel ()
	{
		Play ();
		icemaker spawner = Quiet ();
		GameObject ship = Spawn (spawner.battleShip, 14, 1);
		// After 6.1 seconds the battleship has closed in but keeps 8 to 15 units ahead of the
		// robot, has two bullets in flight, and has cost at least 12 life.
		Engine.Wait (6.1f);
		Assert.InRange (ship.transform.position.x - Robot.transform.position.x, 8, 15);
		Assert.Equal (2, Tagged ("enemybullet").Count);
		Assert.True (DragonCaller.life <= 2099 - 12);
		int points = robomovement.killPoints;
		// Thirty bullets kill it for 30 points, against the jeep's 6.
		for (int i = 0; i < 30; i++) {
			Shoot ("bullet", ship);
		}
		Assert.Equal (points + 30, robomovement.killPoints);
		Assert.Equal (3, PopUps);
		int life = DragonCaller.life;
		// The frame after death drops gun1, the pickup for the starting weapon level 1, and sets
		// the ship's gravity scale to 5. For the next 1.5 seconds life holds and no enemy bullets
		// remain.
		Engine.Frame ();
		Assert.Equal ("gun1(Clone)", Assert.Single (Tagged ("powerup")).name);
		Assert.Equal (5, ship.GetComponent<Rigidbody2D> ().gravityScale);
		Engine.Wait (1.5f);
		Assert.Equal (life, DragonCaller.life);
		Assert.Empty (Tagged ("enemybullet"));
		Assert.Contains ("sound BLAST", events);
		Assert.True (ship.GetComponent<Animator> ().GetBool ("die"));
		Engine.Wait (0.5f);
		Assert.Empty (Tagged ("battleship"));
	}

	[Fact]
	public void OnlyTheEnemyMatchingTheWeaponLevelDropsItsPickup ()
	{
		Play ();
		icemaker spawner = Quiet ();
		robomovement.bulletO = true;
		// Each row is an enemy, a weapon level and the expected pickup. The battleship drops at
		// levels 1 and 2, the super tank at 3 and the bomber jet at 4, while a mismatch or the
		// helicopter drops nothing.
		var drops = new [] {
			(spawner.battleShip, 1, "gun1"), (spawner.battleShip, 2, "gun2"), (spawner.battleShip, 3, null), (spawner.superTank, 3, "gun3"),
			(spawner.superTank, 2, null), (spawner.bomberJet, 4, "gun4"), (spawner.bomberJet, 3, null), (spawner.helicopter, 1, null)
		};
		foreach (var (prefab, level, gun) in drops) {
			topBody.weaponLvl = level;
			Shoot ("bullet", Spawn (prefab, 200, 1));
			Engine.Frame ();
			Assert.Equal (gun == null ? new string[0] : new [] { gun + "(Clone)" }, Tagged ("powerup").Select (go => go.name));
			// Pickups are destroyed and a frame is run, so the next row starts with none live.
			Tagged ("powerup").ForEach (go => UnityEngine.Object.Destroy (go));
			Engine.Frame ();
		}
	}
}
