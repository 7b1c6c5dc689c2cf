using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game on the example's scenes, driven as the example drives it, with PlayerPrefs in a
/// file of the test's own and the events it reports kept.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> events = new List<string> ();
	readonly string prefs = Path.GetTempFileName ();

	protected GameTest ()
	{
		PlayerPrefs.Path = prefs;
		Engine.SceneBuilder = Scenes.Build;
		Engine.Report = events.Add;
	}

	public void Dispose ()
	{
		File.Delete (prefs);
	}

	/// <summary>The shop after its first frame.</summary>
	protected static void Shop ()
	{
		Engine.Boot (0);
		Engine.Frame ();
	}

	/// <summary>From the shop, after nexts clicks on NEXT: buys that robot, plays, taps, and runs scene 1's first frames.</summary>
	protected static void Play (int nexts = 0)
	{
		Shop ();
		for (int i = 0; i < nexts; i++) {
			Engine.Wait (5);
			Engine.Click ("NEXT");
		}
		Engine.Click ("buy");
		Engine.Click ("play");
		Engine.Click ("");
		Engine.Wait (1.1f);
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>Stops the spawner and clears what it made, so a test's own objects act alone; keeps it for its prefabs.</summary>
	protected static icemaker Quiet ()
	{
		icemaker spawner = Spawner;
		spawner.gameObject.SetActive (false);
		foreach (GameObject go in Engine.Live ().Where (go => go.name.EndsWith ("(Clone)"))) {
			UnityEngine.Object.Destroy (go);
		}
		Engine.Frame ();
		return spawner;
	}

	protected static GameObject Robot { get { return GameObject.Find ("Robot"); } }

	protected static icemaker Spawner { get { return GameObject.Find ("icemaker").GetComponent<icemaker> (); } }

	/// <summary>A copy of a prefab, dx ahead of the robot at height y.</summary>
	protected static GameObject Spawn (GameObject prefab, float dx, float y)
	{
		return UnityEngine.Object.Instantiate (prefab, new Vector3 (Robot.transform.position.x + dx, y), Quaternion.identity);
	}

	/// <summary>A shot with the given tag and the parts the hit handlers touch, on the target.</summary>
	protected static GameObject Shoot (string tag, GameObject target)
	{
		var shot = new GameObject (tag) { tag = tag };
		shot.transform.position = target.transform.position;
		shot.AddComponent<Rigidbody2D> ().gravityScale = 0;
		shot.AddComponent<Collider2D> ().isTrigger = true;
		shot.AddComponent<Animator> ();
		shot.AddComponent<seeker> ().enabled = false;
		Engine.Frame ();
		return shot;
	}

	protected static List<GameObject> Tagged (string tag)
	{
		return Engine.Live ().Where (go => go.tag == tag).ToList ();
	}

	protected static bool Drawn (string text)
	{
		return GUI.Drawn.Contains (text);
	}

	protected int Count (string line)
	{
		return events.Count (e => e == line);
	}
}
