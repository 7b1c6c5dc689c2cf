// Stand-in for the Unity engine (UnityEngine): the object model of game objects, components and
// transforms, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a game object, or a component's game object, with its children and components;
		/// references inside the copied hierarchy point at the copy.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, copies);
			copy.name = source.name + "(Clone)";
			foreach (Component c in copies.Values.OfType<Component> ()) {
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
					Object value = f.GetValue (c) as Object;
					if (value != null && copies.ContainsKey (value)) {
						f.SetValue (c, copies [value]);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.roots.Add (copy);
			copy.SendEnable ();
			return (T)copies [original];
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject (source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			copy.transform.CopyFrom (source.transform);
			foreach (Component c in source.components.Skip (1)) {
				var cc = (Component)Activator.CreateInstance (c.GetType ());
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
					f.SetValue (cc, f.GetValue (c));
				}
				copy.components.Add (cc);
				copies [c] = cc;
			}
			foreach (Transform child in source.transform.children) {
				Copy (child.gameObject, copies).transform.Attach (copy.transform);
			}
			return copy;
		}

		/// <summary>Removes the object at the end of the frame, or t seconds later.</summary>
		public static void Destroy (GameObject obj, float t = 0)
		{
			Engine.destroys.Add (new KeyValuePair<GameObject, double> (obj, Engine.clock + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;

		public bool activeSelf { get; internal set; } = true;

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			if (inScene) {
				Engine.roots.Add (this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>In a scene that is running, not a prefab, a destroyed object or one of an old scene.</summary>
		internal bool live {
			get {
				Transform t = transform;
				while (t.parent != null) {
					t = t.parent;
				}
				return !destroyed && Engine.roots.Contains (t.gameObject);
			}
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (!Engine.loading && live && activeInHierarchy) {
				Engine.Send (c, "OnEnable");
			}
			return c;
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) {
				SendEnable ();
			}
		}

		internal void SendEnable ()
		{
			if (!Engine.loading && live && activeInHierarchy) {
				foreach (GameObject go in Engine.ActiveTree (this)) {
					foreach (Component c in go.components.ToList ()) {
						Engine.Send (c, "OnEnable");
					}
				}
			}
		}

		/// <summary>The first live active object with this name.</summary>
		public static GameObject Find (string name)
		{
			return Engine.Live ().FirstOrDefault (go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Live ().FirstOrDefault (go => go.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0);
		}

		/// <summary>Calls the method after time seconds, then every repeatRate seconds (0: once).</summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Timer { owner = this, method = methodName, due = Engine.clock + time, rate = repeatRate, order = Engine.order++ });
		}

		/// <summary>Cancels this behaviour's pending Invokes of that method, or all of them.</summary>
		public void CancelInvoke (string methodName = null)
		{
			Engine.invokes.RemoveAll (t => t.owner == this && t.routine == null && (methodName == null || t.method == methodName));
		}

		/// <summary>Runs the routine to its first yield at once, the rest as its waits end.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Timer { owner = this, routine = routine, order = Engine.order++ });
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal readonly List<Transform> children = new List<Transform> ();

		internal Transform parent { get; private set; }

		/// <summary>World position; a child keeps its offset from its parent.</summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>The direct child with this name, active or not.</summary>
		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (t => t.gameObject.name == name);
		}

		/// <summary>Moves along the transform's own rotation.</summary>
		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		/// <summary>Makes this a child of parent, keeping its world position.</summary>
		public void SetParent (Transform newParent)
		{
			Vector3 world = position;
			Engine.roots.Remove (gameObject);
			Attach (newParent);
			position = world;
		}

		internal void Attach (Transform newParent)
		{
			parent = newParent;
			parent.children.Add (this);
		}

		internal void CopyFrom (Transform source)
		{
			localPosition = source.localPosition;
			rotation = source.rotation;
			localScale = source.localScale;
		}
	}
}
