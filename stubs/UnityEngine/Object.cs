// Stand-in for Unity's UnityEngine (not the engine itself): objects, components and scripts, with the
// members that src/ calls and what the host's part needs to create them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// a destroyed object is false and == null, as Unity's are
		static bool Gone (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Gone (a) || Gone (b) ? Gone (a) && Gone (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Gone (o); }

		// src/ copies templates (whole objects): a copy holds copies of their components and field values
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// An original that is not a GameObject throws InvalidCastException here, unlike Unity,
			// whose Instantiate also takes a component and clones its whole object.
			GameObject template = (GameObject)original;
			GameObject copy = new GameObject (template.name + "(Clone)");
			copy.tag = template.tag;
			copy.active = template.active;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = template.transform.localScale;
			foreach (Component c in template.components) {
				if (!(c is Transform)) {
					// A shallow copy: reference fields still point where the template's did,
					// unlike Unity, which points references into the copied object at the copy.
					Component k = (Component)c.MemberwiseClone ();
					k.gameObject = copy;
					copy.components.Add (k);
				}
			}
			Engine.Print (copy.name + " created at " + position);
			return copy;
		}

		// src/ destroys whole objects only
		public static void Destroy (Object obj)
		{
			// A component passed here throws InvalidCastException, unlike Unity, where Destroy on
			// a component removes just that component.
			GameObject go = (GameObject)obj;
			Engine.Print (go.name + " destroyed");
			Engine.Remove (go);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return null;
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.Find (g => g.active && g.name == name);
		}

		public void SetActive (bool value)
		{
			if (active != value) Engine.Print (name + (value ? " shown" : " hidden"));
			active = value;
			if (!value) Engine.routines.RemoveAll (r => r.owner.gameObject == this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal bool awoken;
		internal virtual void Wake () { }
		internal virtual void FrameEnd () { }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal override void Wake () { Engine.Send (this, "Awake"); }

		// runs the named method to its first yield at once; it goes on in the frames after
		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			var m = Engine.Message (GetType (), methodName);
			var routine = (IEnumerator)m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			Engine.Step (new Routine { owner = this, routine = routine });
			return new Coroutine ();
		}
	}

	public class Coroutine { }

	internal class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal long at;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);
		public Vector3 lossyScale { get { return localScale; } } // no object here has a parent

		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.AngleAxis (eulers.y, Vector3.up) * Quaternion.AngleAxis (eulers.x, Vector3.right) * Quaternion.AngleAxis (eulers.z, Vector3.forward);
		}
	}
}
