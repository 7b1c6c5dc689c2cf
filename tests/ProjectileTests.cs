/*
 * Checks enemy bullets, rockets and bombs against the robot: damage lowered by defence, the shield
 * stopping shots, red mode blocking damage, how many bullets a bomb takes, and a homing rocket's
 * lifetime. The bullet and rocket prefabs are reached through the battleship's and the jet's
 * components.
 */
using UnityEngine;
using Xunit;

public class ProjectileTests : GameTest
{
	static GameObject Bullet (icemaker spawner)
	{
		return spawner.battleShip.GetComponent<bigShipMovements> ().bulletCal.gameObject;
	}

	static GameObject Rocket (icemaker spawner)
	{
		return spawner.jet.GetComponent<smallShipMovement> ().rocket;
	}

	[Fact]
	public void EnemyBulletsHurtLessPerDefencePointRocketsHurt150AndNoneWhileRed ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// The first bullet costs 8, and after defence is set to 3 the next costs 4, leaving 2099 -
		// 8 - 4 = 2087.
		Spawn (Bullet (spawner), 0, -2);
		Engine.Wait (0.1f);
		Assert.Equal (2099 - 8, DragonCaller.life);
		DragonCaller.defence = 3;
		Spawn (Bullet (spawner), 0, -2);
		Engine.Wait (0.1f);
		Assert.Equal (2099 - 12, DragonCaller.life);
		// A rocket costs 150 whatever the defence, 2087 - 150 = 1937, which is 2099 - 162, and its
		// blast is the last event.
		Spawn (Rocket (spawner), 0, -2);
		Engine.Wait (0.1f);
		Assert.Equal (2099 - 162, DragonCaller.life);
		Assert.Equal ("sound BLAST", events [events.Count - 1]);
		// In red mode neither a bullet nor a rocket changes life.
		robomovement.redRobo = true;
		Spawn (Bullet (spawner), 0, -2);
		Spawn (Rocket (spawner), 0, -2);
		Engine.Wait (0.1f);
		Assert.Equal (2099 - 162, DragonCaller.life);
	}

	[Fact]
	public void TheShieldStopsBulletsAndRocketsAndCountsRocketsForShieldMissions ()
	{
		Play ();
		icemaker spawner = Quiet ();
		MissionController.CurrentMission = 11;
		// A 2 by 2 shield 50 units ahead stops a bullet and a rocket in one frame: the bullet is
		// set to die, the rocket's seeker is turned off, and shield mission 11 gets credit.
		var shield = new GameObject ("shield") { tag = "shield" };
		shield.transform.position = new Vector3 (Robot.transform.position.x + 50, 0);
		shield.AddComponent<Collider2D> ().size = new Vector2 (2, 2);
		GameObject bullet = Spawn (Bullet (spawner), 50, 0), rocket = Spawn (Rocket (spawner), 50, 0);
		Engine.Frame ();
		Assert.True (bullet.GetComponent<Animator> ().GetBool ("die"));
		Assert.False (rocket.GetComponent<seeker> ().enabled);
		Assert.Equal (1, MissionController.MissionStatusVal);
		Engine.Wait (1);
		Assert.Empty (Tagged ("enemybullet"));
		Assert.Empty (Tagged ("enemyRocket"));
		Assert.Equal (2099, DragonCaller.life);
	}

	[Fact]
	public void ABombTakesTenBullets ()
	{
		Play ();
		GameObject bomb = Spawn (Quiet ().bomb, 50, -4.3f);
		// Nine bullets leave the bomb alive, and the tenth sets it to die, with its blast as the
		// second-to-last event.
		for (int i = 0; i < 9; i++) {
			Shoot ("bullet", bomb);
		}
		Assert.False (bomb.GetComponent<Animator> ().GetBool ("die"));
		Shoot ("bullet", bomb);
		Assert.True (bomb.GetComponent<Animator> ().GetBool ("die"));
		Assert.Equal ("sound BLAST", events [events.Count - 2]);
		Engine.Wait (0.5f);
		Assert.Empty (Tagged ("bomb"));
	}

	[Fact]
	public void ARocketHomesOnTheRobotAndExplodesAfterTenSeconds ()
	{
		Play ();
		// Spawned 200 ahead, within two seconds the rocket faces left, its forward x below -0.99,
		// and has moved toward the robot.
		GameObject rocket = Spawn (Rocket (Quiet ()), 200, 3);
		float x = rocket.transform.position.x;
		Engine.Wait (2);
		Assert.True ((rocket.transform.rotation * Vector3.right).x < -0.99f);
		Assert.True (rocket.transform.position.x < x);
		// At 9.9 seconds it is still alive, and by 10.1 it has exploded.
		Engine.Wait (7.9f);
		Assert.False (rocket.GetComponent<Animator> ().GetBool ("die"));
		Engine.Wait (0.2f);
		Assert.True (rocket.GetComponent<Animator> ().GetBool ("die"));
		Assert.Equal ("sound BLAST", events [events.Count - 1]);
		Engine.Wait (1);
		Assert.Empty (Tagged ("enemyRocket"));
	}

	[Fact]
	public void TouchingABombCosts500UnlessRed ()
	{
		Play ();
		icemaker spawner = Quiet ();
		// A bomb at the robot costs 500 and shows Heavy Damage. In red mode a second bomb costs
		// nothing and shows No Damage.
		GameObject bomb = Spawn (spawner.bomb, 0, -4.3f);
		Engine.Frame ();
		Assert.Equal (2099 - 500, DragonCaller.life);
		Assert.True (Drawn ("label Heavy Damage"));
		Assert.True (bomb.GetComponent<Animator> ().GetBool ("die"));
		Assert.Equal ("sound BLAST", events [events.Count - 1]);
		Engine.Wait (1);
		Assert.Empty (Tagged ("bomb"));
		robomovement.redRobo = true;
		Spawn (spawner.bomb, 0, -4.3f);
		Engine.Frame ();
		Assert.Equal (2099 - 500, DragonCaller.life);
		Assert.True (Drawn ("label No Damage"));
	}
}
