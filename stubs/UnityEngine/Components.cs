// Stand-in for Unity's UnityEngine (not the engine itself): the built-in components that src/ uses. In place
// of a screen and speakers, what a player would see or hear of them is printed as a line.

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool shown = true;
		public bool enabled {
			get { return shown; }
			set {
				if (shown != value) Engine.Print (gameObject.name + (value ? " shown" : " hidden"));
				shown = value;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		Color tint = new Color (1, 1, 1, 1);
		public Color color {
			get { return tint; }
			set {
				if (!tint.Equals (value)) Engine.Print (gameObject.name + " color " + value);
				tint = value;
			}
		}
	}

	// shows its text once it is wholly typed: when it stayed the same for a frame
	public class TextMesh : Component
	{
		public string text;
		string seen, shown;

		internal override void FrameEnd ()
		{
			if (text == seen && text != shown) {
				if (!string.IsNullOrEmpty (text)) Engine.Print (gameObject.name + ": " + text.Replace ("\n", " "));
				shown = text;
			}
			seen = text;
		}
	}

	public class Animator : Component
	{
		public void SetBool (string name, bool value) { Engine.Print (gameObject.name + " animates " + name + " = " + value); }
		public void SetTrigger (string name) { Engine.Print (gameObject.name + " animates " + name); }
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	// plays its clip when its object wakes, as Unity's "play on awake" does
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		bool playing;

		internal override void Wake ()
		{
			playing = clip;
			if (playing) Engine.Print (gameObject.name + " plays " + clip.name);
		}

		public void Stop ()
		{
			if (playing) Engine.Print (gameObject.name + " stops " + clip.name);
			playing = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (clip) Engine.Print ("sound " + clip.name);
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	// a body of mass 1: the engine's physics step moves it by its velocity and slows it by its drag
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag;

		public void AddForce (Vector2 force)
		{
			velocity = (Vector3)velocity + (Vector3)force * Time.deltaTime;
		}
	}
}
