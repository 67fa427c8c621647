// Stand-in for the Unity engine, not the engine: the smallest frame loop, time and device input.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> destroying = new ();
		static readonly List<Routine> running = new ();

		// A scene load: the last scene's objects and coroutines are gone.
		public static void Clear ()
		{
			GameObject.all.Clear ();
			running.Clear ();
			destroying.Clear ();
		}

		// One frame: Awake, Start, Update, coroutines, OnGUI, then the frame's Destroys.
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Awake ();
			foreach (var b in Behaviours ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in Behaviours ())
				if (b.started)
					Call (b, "Update");
			for (int i = running.Count - 1; i >= 0; i--) {
				var r = running [i];
				if (r.owner.destroyed || Time.time > r.at && !Next (r))
					running.RemoveAt (i);
			}
			foreach (var b in Behaviours ())
				Call (b, "OnGUI");
			foreach (var g in destroying)
				Remove (g);
			destroying.Clear ();
			Input.wasHeld = Input.mouseHeld;
		}

		// Awake once for each component, when its object is first active.
		internal static void Awake ()
		{
			foreach (var c in Live ().ToArray ())
				if (!c.awoken) {
					c.awoken = true;
					Call (c, "Awake");
				}
		}

		static IEnumerable<Component> Live () => GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components);
		static MonoBehaviour[] Behaviours () => Live ().OfType<MonoBehaviour> ().ToArray ();

		// Messages are found by name, private ones too.
		internal static object Call (Component c, string name, object value = null)
		{
			var m = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke (c, m.GetParameters ().Length > 0 ? new[] { value } : null);
		}

		// A coroutine runs to its first yield when started, and on from there in a later frame.
		internal static void Start (MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, routine = routine };
			if (Next (r))
				running.Add (r);
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float at;
		}

		static bool Next (Routine r)
		{
			if (!r.routine.MoveNext ())
				return false;
			r.at = Time.time + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		static void Remove (GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components)
				c.destroyed = true;
			GameObject.all.Remove (g);
			foreach (var t in g.transform.children.ToArray ())
				Remove (t.gameObject);
			g.transform.parent = null;
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	// Device state that the host sets each frame: a held touch or mouse button, the tilt.
	public static class Input
	{
		public static bool mouseHeld;
		internal static bool wasHeld;
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new ();

		public static bool anyKey => mouseHeld;
		public static bool GetMouseButton (int button) => mouseHeld;
		public static bool GetMouseButtonDown (int button) => mouseHeld && !wasHeld;
		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
	}
}
