// What Unity's scene files would hold, built in code: scene 0 the shop, 1 the game, 2 loading.
// Every sprite, clip, font and texture is a blank placeholder that only has its name.
using UnityEngine;

/// <summary>
/// Build is the host's Engine.SceneBuilder, and Engine.Load calls it with loading set, so
/// components added here get no OnEnable while the scene is being built; once all objects exist,
/// one SendEnable per root reaches the active ones.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every prefab shares one clip of each name, because Instantiate remaps only references to
	/// objects inside the copied hierarchy.
	/// </summary>
	static readonly AudioClip HIT = Blank<AudioClip> ("HIT"), BLAST = Blank<AudioClip> ("BLAST");
	static readonly Font font = Blank<Font> ("font");

	public static void Build (int scene)
	{
		if (scene == 0) {
			Shop ();
		} else if (scene == 1) {
			Game ();
		} else {
			// Any scene number other than 0 and 1, 2 included, builds only the splash object.
			Make ("splash").AddComponent<splashNext> ();
		}
	}

	static void Shop ()
	{
		GameObject next = Make ("NEXT", 8, 3);
		next.AddComponent<AudioSource> ();
		DragonCaller shop = next.AddComponent<DragonCaller> ();
		shop.font28 = font;
		shop.rytPos = Make ("rytPos");
		// StartPos sits at x 10 and endPos at x -10; the five coloured robots start at -10 and
		// only roboDef at 0.
		shop.StartPos = Make ("StartPos", 10);
		shop.endPos = Make ("endPos", -10);
		shop.roboDef = Robo ("roboDef", 0);
		shop.roboGreen = Robo ("roboGreen", -10);
		shop.roboRed = Robo ("roboRed", -10);
		shop.roboBlue = Robo ("roboBlue", -10);
		shop.roboOrange = Robo ("roboOrange", -10);
		shop.roboBlack = Robo ("roboBlack", -10);
		shop.Music = Make ("Music");
		shop.Music.AddComponent<AudioSource> ();
		// Built inactive, tuts gets OnEnable only when it is activated later, since SetActive
		// sends it on an inactive-to-active change outside a load.
		shop.tuts = Make ("tuts", active: false);
		shop.btn_yes = Blank<AudioClip> ("btn_yes");
		shop.btn_no = Blank<AudioClip> ("btn_no");
	}

	/// <summary>A shop robot: its guns under "gun" shown, the same guns under "player_top" hidden.</summary>
	static GameObject Robo (string name, float x)
	{
		GameObject robo = Make (name, x);
		// Both holders are children, so with the robot at x -10 the gun holder sits at (-10, 0)
		// and player_top at (-10, 1).
		GameObject gun = Make ("gun", 0, 0, robo), top = Make ("player_top", 0, 1, robo);
		for (int i = 1; i <= 3; i++) {
			Make ("gun_" + i, 0, 0, gun);
			// Each gun_i name exists twice under one robot; FindChild on a holder searches only
			// its direct children, and GameObject.Find never returns these hidden copies.
			Make ("gun_" + i, 0, 0, top, active: false);
		}
		return robo;
	}

	static void Game ()
	{
		GameObject robot = Make ("Robot", 0, -2, tag: "Player");
		robot.AddComponent<AudioSource> ();
		Body (robot);
		// A solid 3 by 6 box: meeting another solid box sends OnCollisionEnter2D, meeting a
		// trigger sends OnTriggerEnter2D to both objects.
		Box (robot, 3, 6, false);
		robomovement robo = robot.AddComponent<robomovement> ();
		robo.font = font;
		robo.magic = Blank<AudioClip> ("magic");
		robo.BLAST = BLAST;
		// Child offsets add to the robot's (0, -2), so top is at world (0, -0.5) and legs at (0,
		// -3.5).
		robo.top = Make ("top", 0, 1.5f, robot);
		robo.top.AddComponent<Renderer> ();
		robo.top.AddComponent<topBody> ();
		robo.legs = Make ("legs", 0, -1.5f, robot);
		robo.legs.AddComponent<Renderer> ();
		robo.legs.AddComponent<AudioSource> ();
		robo.legs.AddComponent<legColor> ();
		robo.allBody = Make ("allBody", 0, 0, robot, active: false);
		robo.electric = Make ("electric", 0, 0, robot, active: false);
		robo.elec = Make ("elec", 0, 0, robot);
		robo.gun1 = Make ("gun1", 1, 1.5f, robot, active: false);
		robo.gun2 = Make ("gun2", 1, 1.5f, robot, active: false);
		robo.gun3 = Make ("gun3", 1, 1.5f, robot, active: false);
		// ads ends up at world (5, 0); its ad children are active themselves but inactive in the
		// hierarchy until ads is activated.
		robo.ads = Make ("ads", 5, 2, robot, active: false);
		foreach (string ad in new [] { "start", "Defenser", "flappy", "adsParachut1", "adsParachut2" }) {
			Make (ad, 0, 0, robo.ads).AddComponent<splashNext> ();
		}
		// FindChild looks at direct children whether active or not, so it finds start inside the
		// inactive ads.
		robo.ads.transform.FindChild ("start").gameObject.AddComponent<Renderer> ();

		// Camera.main finds the camera by this tag among live active objects.
		GameObject cam = Make ("Main Camera", 5, 0, tag: "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		cam.AddComponent<cameraFollowRobot> ();
		foreach (string layer in new [] { "sky", "bldglvl1", "bldglvl2", "bldglvl3" }) {
			Make (layer, 0, 0, tag: layer).AddComponent<backgroundMove> ();
		}
		// The floor has no Rigidbody2D, and the engine tests only pairs where one side has one, so
		// only bodies such as the robot meet it; its top edge is at y -5.
		Box (Make ("floor", 0, -5.5f, tag: "floor"), 100000, 1, false);

		Enemies (Make ("icemaker").AddComponent<icemaker> ());

		GameObject missions = Make ("Missions", -4, 3);
		missions.AddComponent<Renderer> ();
		MissionController board = missions.AddComponent<MissionController> ();
		// One DeadScreen2 object goes to both MissionController and deadScript, so each script
		// sees the other's changes to it.
		GameObject pauseScreen = Make ("DeadScreen2", active: false);
		board.font = font;
		board.Board = Make ("Board", active: false);
		board.DeadScreen2 = pauseScreen;
		board.check = Blank<Texture2D> ("check");
		board.uncheck = Blank<Texture2D> ("uncheck");
		board.medal = Blank<Texture2D> ("medal");

		deadScript dead = Make ("deadScreen").AddComponent<deadScript> ();
		dead.font = font;
		dead.DeadScreen1 = Make ("DeadScreen1", active: false);
		dead.DeadScreen2 = pauseScreen;
		dead.DeadScreen3 = Make ("DeadScreen3", active: false);
		dead.smallTable = Make ("smallTable");
		dead.medal = Make ("medal");
		dead.crown = Blank<Texture2D> ("crown");
	}

	/// <summary>The spawner's prefabs, each wired as the enemies and pickups use them.</summary>
	static void Enemies (icemaker spawner)
	{
		// Prefab takes the object out of the scene roots, so it gets no Start, Update or physics
		// and Find cannot see it; only Instantiate copies are live.
		GameObject points = Prefab ("PointsFly", "Untagged");
		points.AddComponent<SpriteRenderer> ();
		// The bullet is a 0.5 by 0.5 trigger, the rocket a 1 by 1 trigger.
		GameObject bullet = Shot ("enemyBullet", "enemybullet", 0.5f);
		GameObject rocket = Shot ("rocket", "enemyRocket", 1);
		rocket.AddComponent<seeker> ();

		// The tag is also the name; the numbers give the box, so the jeep is a 2 by 4 trigger.
		spawner.men = Small ("soldier", 1, 2, rocket, points);
		spawner.jeep = Small ("jeep", 2, 4, rocket, points);
		spawner.tank = Small ("tank", 3, 2, rocket, points);
		spawner.jet = Small ("jet", 2, 1, rocket, points);
		spawner.greenTurret = Small ("turret", 1, 2, rocket, points);

		GameObject[] guns = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Four powerups, gun1 to gun4, each a 1 by 8 solid box; every big enemy gets all four.
			guns [i] = Pickup ("gun" + (i + 1), "powerup", 8);
		}
		// For bomberjet, 2 gun points and 3 parts make gunPoint0, gunPoint1, part2, part3 and
		// part4 at offsets (-1, -1) to (-1, 3), plus both shoot places; helicopter and supertank
		// get no child points.
		spawner.helicopter = Big ("helicopter", 0, 0, bullet, rocket, guns, points);
		spawner.battleShip = Big ("battleship", 2, 0, bullet, rocket, guns, points);
		spawner.superTank = Big ("supertank", 0, 0, bullet, rocket, guns, points);
		spawner.bomberJet = Big ("bomberjet", 2, 3, bullet, rocket, guns, points);

		spawner.bomb = Prefab ("bomb", "bomb");
		// A trigger with no body, so it only meets objects that have a Rigidbody2D.
		Box (spawner.bomb, 1, 1, true);
		spawner.bomb.AddComponent<Renderer> ();
		spawner.bomb.AddComponent<Animator> ();
		Killme bomb = spawner.bomb.AddComponent<Killme> ();
		bomb.HIT = HIT;
		bomb.BLAST = BLAST;

		spawner.parachut = Prefab ("parachute", "parachute");
		spawner.parachut.AddComponent<SpriteRenderer> ();
		Box (spawner.parachut, 1, 1, true);
		parachutFly parachute = spawner.parachut.AddComponent<parachutFly> ();
		// The orb is a child of the prefab, so it is out of the scene too; Instantiate copies it
		// and points the clone's orb field at the copied orb.
		parachute.orb = Make ("orb", 0, 0, spawner.parachut);
		parachute.orb.AddComponent<SpriteRenderer> ();
		Body (parachute.orb);
		// Unlike its trigger parent, the orb has its own body and a solid box.
		Box (parachute.orb, 1, 1, false);
		Sprites (parachute, "orb1", "orb2", "orb3", "orb4", "orb5");

		spawner.buildings = Prefab ("building", "building");
		spawner.buildings.AddComponent<SpriteRenderer> ();
		Box (spawner.buildings, 3, 4, true);
		powerBuilding building = spawner.buildings.AddComponent<powerBuilding> ();
		building.HIT = HIT;
		building.BLAST = BLAST;
		building.orb1 = Pickup ("strengthorb", "strengthorb", 1);
		building.orb2 = Pickup ("rateorb", "rateorb", 1);
		building.orb3 = Pickup ("lifeorb", "lifeorb", 1);
		Sprites (building, "p1", "q1", "r1", "s1");
		spawner.shiftSpawnUp = 10;
	}

	/// <summary>An enemy bullet or rocket.</summary>
	static GameObject Shot (string name, string tag, float size)
	{
		GameObject shot = Prefab (name, tag);
		Body (shot);
		Box (shot, size, size, true);
		shot.AddComponent<Animator> ();
		Killme killme = shot.AddComponent<Killme> ();
		killme.HIT = HIT;
		killme.BLAST = BLAST;
		return shot;
	}

	static GameObject Small (string tag, float width, float height, GameObject rocket, GameObject points)
	{
		GameObject unit = Prefab (tag, tag);
		Body (unit);
		Box (unit, width, height, true);
		unit.AddComponent<Animator> ();
		// Instantiate copies public fields, so each clone's AudioSource starts disabled too.
		unit.AddComponent<AudioSource> ().enabled = false;
		smallShipMovement ship = unit.AddComponent<smallShipMovement> ();
		ship.HIT = HIT;
		ship.BLAST = BLAST;
		ship.fire = Make ("fire", 0, 0, unit);
		ship.rocket = rocket;
		ship.PointsFly = points;
		Sprites (ship, "s0", "s1", "s2", "s3", "s4", "s5", "s6", "s7", "s8", "s9", "plusSymbol");
		return unit;
	}

	/// <summary>A big enemy: its gun points first, then extra parts, then shootPlace1 and 2 last.</summary>
	static GameObject Big (string tag, int gunPoints, int parts, GameObject bullet, GameObject rocket, GameObject[] guns, GameObject points)
	{
		GameObject unit = Prefab (tag, tag);
		Body (unit);
		Box (unit, 4, 2, true);
		unit.AddComponent<Animator> ();
		unit.AddComponent<AudioSource> ().enabled = false;
		bigShipMovements ship = unit.AddComponent<bigShipMovements> ();
		for (int i = 0; i < gunPoints + parts; i++) {
			Make (i < gunPoints ? "gunPoint" + i : "part" + i, -1, i - 1, unit);
		}
		// Only enemies with gun points get shoot places, at (-2, 0) and (-2, -1) from the body.
		if (gunPoints > 0) {
			ship.shootPlace1 = Make ("shootPlace1", -2, 0, unit, active: false);
			ship.shootPlace2 = Make ("shootPlace2", -2, -1, unit, active: false);
		}
		ship.HIT = HIT;
		ship.BLAST = BLAST;
		// These rely on Shot having added a Rigidbody2D with Body; they lie outside the ship's
		// hierarchy, so clones keep the prefabs' components.
		ship.bulletCal = bullet.GetComponent<Rigidbody2D> ();
		ship.rocket = rocket.GetComponent<Rigidbody2D> ();
		ship.gun1 = guns [0];
		ship.gun2 = guns [1];
		ship.gun3 = guns [2];
		ship.gun4 = guns [3];
		ship.PointsFly = points;
		Sprites (ship, "s0", "s1", "s2", "s3", "s4", "s5", "s6", "s7", "s8", "s9", "plusSymbol");
		return unit;
	}

	/// <summary>Something the robot picks up by touching it; powerups stand tall so the robot walks into them.</summary>
	static GameObject Pickup (string name, string tag, float height)
	{
		GameObject pickup = Prefab (name, tag);
		pickup.AddComponent<SpriteRenderer> ();
		Box (pickup, 1, height, false);
		return pickup;
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject (name) { tag = tag };
		if (parent != null) {
			// SetParent removes the object from the roots, so only top-level objects stay roots;
			// then, with the parent at (0, -2) and offset (0, 1.5), the world position is (0,
			// -0.5), kept as an offset that follows the parent.
			go.transform.SetParent (parent.transform);
			go.transform.position = parent.transform.position + new Vector3 (x, y);
		} else {
			go.transform.position = new Vector3 (x, y);
		}
		// No OnEnable is sent during a load; an inactive object and its subtree are left out of
		// Live and the engine's messages.
		go.SetActive (active);
		return go;
	}

	static GameObject Prefab (string name, string tag)
	{
		// Make adds the object to the roots and Engine.Prefab removes it; children made under it
		// later are never roots, so they stay out of the scene with it.
		return Engine.Prefab (Make (name, tag: tag));
	}

	static void Body (GameObject go)
	{
		// With gravity off the body still moves by its velocity and by forces added with AddForce.
		go.AddComponent<Rigidbody2D> ().gravityScale = 0;
	}

	static void Box (GameObject go, float width, float height, bool trigger)
	{
		Collider2D box = go.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
	}

	/// <summary>Sets the script's sprite fields of these names to blank sprites, as the inspector would.</summary>
	static void Sprites (MonoBehaviour script, params string[] names)
	{
		foreach (string name in names) {
			// GetField finds only public fields, so each name must match one on the script's type;
			// any other name gives null and SetValue then throws.
			script.GetType ().GetField (name).SetValue (script, Blank<Sprite> (name));
		}
	}

	static T Blank<T> (string name) where T : Object, new()
	{
		return new T { name = name };
	}
}
