// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is drawn: each
// OnGUI pass is recorded in drawing order, and a click the host queues is taken by the first
// matching Button of the next pass.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleCenter
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI
	{
		internal static List<string> drawn = new List<string> ();
		static List<string> pass;
		internal static string click;

		/// <summary>The last pass: "label TEXT", "button TEXT", "texture NAME", newlines as spaces.</summary>
		public static IReadOnlyList<string> Drawn { get { return drawn; } }

		internal static void Begin ()
		{
			pass = new List<string> ();
		}

		internal static void End ()
		{
			drawn = pass;
			pass = null;
			click = null;
		}

		internal static bool Matches (string label, string text)
		{
			return label.Replace ('\n', ' ').Trim ().StartsWith (text.Trim (), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>As in Unity, drawing outside an OnGUI pass throws.</summary>
		static void Draw (string kind, string text)
		{
			if (pass == null) {
				throw new ArgumentException ("You can only call GUI functions from inside OnGUI.");
			}
			pass.Add (kind + " " + text.Replace ('\n', ' '));
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw ("label", text);
		}

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Draw ("texture", image.name);
		}

		/// <summary>True once, in the pass after the host clicked it.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("button", text);
			if (click != null && Matches (text, click)) {
				click = null;
				return true;
			}
			return false;
		}

		public static bool Button (Rect position, Texture2D image, GUIStyle style)
		{
			return Button (position, image.name, style);
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return scrollPosition;
		}

		public static void EndScrollView ()
		{
		}
	}
}
