// Stand-in for the Unity engine (UnityEngine): the host's side of it. It loads scenes through the
// builder the host registers, runs frames of 0.02 s in Unity's order, sends the scripts' messages,
// runs Invokes, coroutines and a plain 2D physics, and passes on clicks and touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const float FrameTime = 0.02f;

		/// <summary>Builds scene N's objects; set by the host.</summary>
		public static Action<int> SceneBuilder;

		/// <summary>Takes each event line: scene, sound, url, quit, leaderboard, error.</summary>
		public static Action<string> Report = line => { };

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<Timer> invokes = new List<Timer> ();
		internal static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>> ();
		internal static bool loading;
		internal static long order;
		internal static double clock;
		internal static long frames;
		internal static int nextScene = -1;
		static double fixedTime;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float rate;
			public long order;
			public long frame = frames;
		}

		/// <summary>Starts the game afresh: time 0, running, signed out, in the given scene.</summary>
		public static void Boot (int scene)
		{
			clock = 0;
			fixedTime = 0;
			Time.timeScale = 1;
			Social.localUser.authenticated = false;
			Load (scene);
		}

		/// <summary>Makes a scene object a prefab: kept for Instantiate, not live.</summary>
		public static GameObject Prefab (GameObject go)
		{
			roots.Remove (go);
			return go;
		}

		static void Load (int scene)
		{
			foreach (GameObject go in roots) {
				Unload (go);
			}
			roots.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			contacts.Clear ();
			nextScene = -1;
			Application.loadedLevel = scene;
			loading = true;
			SceneBuilder (scene);
			loading = false;
			Report ("scene " + scene);
			foreach (GameObject go in roots.ToList ()) {
				go.SendEnable ();
			}
		}

		static void Unload (GameObject go)
		{
			go.destroyed = true;
			foreach (Transform child in go.transform.children) {
				Unload (child.gameObject);
			}
		}

		/// <summary>Live active objects, parents before children.</summary>
		public static List<GameObject> Live ()
		{
			return roots.ToList ().SelectMany (ActiveTree).ToList ();
		}

		internal static IEnumerable<GameObject> ActiveTree (GameObject go)
		{
			if (!go.activeSelf) {
				return Enumerable.Empty<GameObject> ();
			}
			return new [] { go }.Concat (go.transform.children.ToList ().SelectMany (t => ActiveTree (t.gameObject)));
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, Invokes and coroutines, OnGUI, Destroys, scene change.</summary>
		public static void Frame ()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			frames++;
			Starts ();
			for (fixedTime += Time.deltaTime; fixedTime > FrameTime / 2; fixedTime -= FrameTime) {
				SendAll ("FixedUpdate");
				Physics ();
			}
			Starts ();
			SendAll ("Update");
			RunTimers ();
			// As in Unity, a click has an OnGUI pass of its own before the pass that draws.
			for (int pass = GUI.click == null ? 1 : 2; pass > 0; pass--) {
				GUI.Begin ();
				SendAll ("OnGUI");
				GUI.End ();
			}
			foreach (var d in destroys.Where (d => d.Value <= clock + 1e-6).ToList ()) {
				destroys.Remove (d);
				Remove (d.Key);
			}
			if (nextScene >= 0) {
				Load (nextScene);
			}
		}

		/// <summary>Runs frames for the given seconds.</summary>
		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// Clicks the first button of the last GUI pass whose text starts with text (case and
		/// newlines aside), or else sends OnMouseDown to the live active object of that name; then
		/// runs a frame. False when neither is there.
		/// </summary>
		public static bool Click (string text)
		{
			bool found = GUI.drawn.Any (d => d.StartsWith ("button ") && GUI.Matches (d.Substring (7), text));
			if (found) {
				GUI.click = text;
			} else {
				GameObject go = GameObject.Find (text);
				found = go != null;
				if (found) {
					SendTo (go, "OnMouseDown");
				}
			}
			Frame ();
			return found;
		}

		/// <summary>One frame with one touch moved by dy.</summary>
		public static void Drag (float dy)
		{
			Input.touches = new [] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (0, dy) } };
			Frame ();
			Input.touches = new Touch[0];
		}

		static void Starts ()
		{
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				if (b.enabled && b.gameObject.activeInHierarchy && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Live ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void SendAll (string message)
		{
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyed) {
					Send (b, message);
				}
			}
		}

		static void SendTo (GameObject go, string message, object arg = null)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ()) {
				if (b.enabled && go.activeInHierarchy && !go.destroyed) {
					Send (b, message, arg);
				}
			}
		}

		/// <summary>Calls the script's method of that name, if it has one; an exception is reported and the frame goes on.</summary>
		internal static void Send (Component c, string message, object arg = null)
		{
			var key = (c.GetType (), message);
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [key] = m;
			}
			if (m != null) {
				try {
					m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { arg });
				} catch (TargetInvocationException e) {
					Error (e.InnerException);
				}
			}
		}

		static void Error (Exception e)
		{
			Report ("error " + e.GetType ().Name + ": " + e.Message);
		}

		/// <summary>Runs the Invokes and coroutines due; as in Unity, those set or resumed in this frame wait a frame.</summary>
		static void RunTimers ()
		{
			foreach (Timer t in invokes.Where (x => x.due <= clock + 1e-6 && x.frame < frames).OrderBy (x => x.due).ThenBy (x => x.order).ToList ()) {
				if (!t.owner.gameObject.live || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) {
					invokes.Remove (t);
				} else if (t.routine != null) {
					Step (t);
				} else {
					if (t.rate > 0) {
						t.due += t.rate;
					} else {
						invokes.Remove (t);
					}
					Send (t.owner, t.method);
				}
			}
		}

		/// <summary>Runs a coroutine to its next yield and sets when it goes on.</summary>
		internal static void Step (Timer t)
		{
			invokes.Remove (t);
			try {
				if (!t.routine.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Error (e);
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = clock + (wait == null ? 0 : wait.seconds);
			t.frame = frames;
			invokes.Add (t);
		}

		static void Physics ()
		{
			List<GameObject> live = Live ();
			foreach (Rigidbody2D rb in live.SelectMany (go => go.components.OfType<Rigidbody2D> ())) {
				rb.Step (FrameTime);
			}
			var colliders = live.SelectMany (go => go.components.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			var enter = new List<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if ((a.GetComponent<Rigidbody2D> () != null || b.GetComponent<Rigidbody2D> () != null) && a.Overlaps (b)) {
						now.Add ((a, b));
						if (!contacts.Contains ((a, b))) {
							enter.Add ((a, b));
						}
					}
				}
			}
			contacts = now;
			foreach (var (a, b) in enter) {
				if (a.isTrigger || b.isTrigger) {
					SendTo (a.gameObject, "OnTriggerEnter2D", b);
					SendTo (b.gameObject, "OnTriggerEnter2D", a);
				} else {
					SendTo (a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					SendTo (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
		}

		static void Remove (GameObject go)
		{
			if (go.transform.parent != null) {
				go.transform.parent.children.Remove (go.transform);
			}
			roots.Remove (go);
			Unload (go);
		}
	}
}
