// Stand-in for the Unity engine, not the engine: the objects and components that src/ calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		// Clones the object with its children, places it and wakes it.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = original.Clone ();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Awake ();
			return clone;
		}

		// Applied at the end of the frame. A Transform can't be destroyed, as in the engine.
		public static void Destroy (Object obj)
		{
			// Components other than GameObjects are ignored here, while Unity's Destroy removes a
			// component passed to it from its object.
			if (obj is GameObject g)
				Engine.destroying.Add (g);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource> ();
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		// The object itself first, then its children depth first.
		public T[] GetComponentsInChildren<T> () => Tree (transform).SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
		public T GetComponentInParent<T> () where T : class => GetComponent<T> () ?? transform.parent?.GetComponentInParent<T> ();
		static IEnumerable<Transform> Tree (Transform t) => t.children.SelectMany (Tree).Prepend (t);

		internal Component Copy ()
		{
			var c = (Component)MemberwiseClone ();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (System.Collections.IEnumerator routine) => Engine.Start (this, routine);
		public void StartCoroutine (string methodName) => Engine.Start (this, (System.Collections.IEnumerator)Engine.Call (this, methodName));
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new ();
		internal readonly List<Component> components = new ();
		public string name, tag;
		public int layer;
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new () => Add (new T ());
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		// Only active objects are found.
		public static GameObject Find (string name) => all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		// Calls the method of that name on each component that has one.
		public void SendMessage (string methodName, object value = null)
		{
			// A message that no component handles is dropped silently, whereas Unity's SendMessage
			// by default logs an error when there is no receiver.
			foreach (var c in components.ToArray ())
				Engine.Call (c, methodName, value);
		}

		T Add<T> (T c) where T : Component
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		internal GameObject Clone ()
		{
			var g = new GameObject (name) { tag = tag, layer = layer, activeSelf = activeSelf };
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			foreach (var c in components.Skip (1))
				g.Add (c.Copy ());
			foreach (var t in transform.children)
				t.gameObject.Clone ().transform.parent = g.transform;
			return g;
		}
	}

	public class Transform : Component
	{
		Vector3 p;
		Transform up;
		internal readonly List<Transform> children = new ();
		public Quaternion rotation = Quaternion.identity;

		// World positions: a child moves with its parent, but doesn't turn with it.
		public Vector3 position {
			get => p;
			set {
				foreach (var c in children)
					c.position += value - p;
				p = value;
			}
		}

		public Transform parent {
			get => up;
			set {
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
			}
		}

		public Vector3 eulerAngles { set => rotation = Quaternion.Euler (value.x, value.y, value.z); }
		public void Translate (Vector3 translation) => position += rotation * translation;
		public void Rotate (float x, float y, float z) => rotation = rotation * Quaternion.Euler (x, y, z);
		public void Rotate (Vector3 axis, float angle, Space relativeTo) =>
			rotation = relativeTo == Space.Self ? rotation * Quaternion.AngleAxis (angle, axis) : Quaternion.AngleAxis (angle, axis) * rotation;
		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - p);
	}
}
