// Stand-in for Unity's UnityEngine (not the engine itself): time, input, logging, gizmos, the GUI and levels,
// as src/ calls them, and the axes and buttons that the host's part sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static HashSet<string> pressed = new HashSet<string> (), down = new HashSet<string> ();

		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0; }
		public static bool GetButtonDown (string buttonName) { return down.Contains (buttonName); }

		// the host's part: an axis held at a value, a button pressed (down for the next frame only)
		public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
		public static void PressButton (string buttonName) { pressed.Add (buttonName); }

		internal static void NextFrame ()
		{
			down = pressed;
			pressed = new HashSet<string> ();
		}

		internal static void Clear ()
		{
			axes.Clear ();
			pressed.Clear ();
			NextFrame ();
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Print (message.ToString ()); }
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;

		public static void DrawCube (Vector3 center, Vector3 size)
		{
			Vector3 s = matrix.scale;
			Engine.Print ("gizmo cube " + color + " at " + (matrix.position + center) + " size " + new Vector3 (size.x * s.x, size.y * s.y, size.z * s.z));
		}
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		static long drawnAt = -1;

		// drawn every frame while it shows: one line when it begins
		public static void DrawTexture (Rect position, Texture image)
		{
			if (drawnAt != Engine.now - Engine.frameMs) Engine.Print (image.name + " fades in over the screen");
			drawnAt = Engine.now;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// there is no other level here: the scene ends
		public static void LoadLevel (int index)
		{
			Engine.Print ("level " + index + " loads");
			loadedLevel = index;
			Engine.EndScene ();
		}
	}
}
