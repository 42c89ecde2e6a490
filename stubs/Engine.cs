// Stand-in for the Unity player's loop, the host's side of UnityEngine: the loaded scene, frames of 0.02 s
// (Start, FixedUpdate, due coroutines, OnGUI), taps, and the contacts that Unity's physics would report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();								//the loaded scene
		public static readonly List<(string kind, Rect rect, string text, string look)> drawn = new List<(string, Rect, string, string)> ();	//last frame's GUI
		public static Action<string> build;																		//the host builds a scene by name
		public static Vector2? tap;																				//screen pixel, y down
		public static bool quit;
		internal static string next;
		static double time;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> coroutines = new List<(MonoBehaviour, IEnumerator, double)> ();

		public static void Clear ()																				//a fresh start: no object kept
		{
			foreach (GameObject o in objects.ToArray ()) Remove (o);
			time = 0; tap = null; quit = false; next = null;
		}

		public static void Load (string scene)
		{
			foreach (GameObject o in objects.ToArray ()) if (!o.persistent) Remove (o);
			build (scene);
		}

		public static void Frame ()
		{
			time += Time.deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Behaviours ().Where (b => !b.started).ToList ()).Count > 0)
				foreach (MonoBehaviour b in waiting) {
					b.started = true;
					if (b) Send (b, "Start");
				}
			// Only FixedUpdate is sent, once each frame; Unity also sends Update and LateUpdate
			// every rendered frame.
			foreach (MonoBehaviour b in Behaviours ()) if (b) Send (b, "FixedUpdate");
			foreach (var c in coroutines.ToArray ())
				if (c.wake <= time + 0.001) {
					coroutines.Remove (c);
					if (c.owner) Resume (c.owner, c.routine);
				}
			drawn.Clear ();
			foreach (MonoBehaviour b in Behaviours ())
				if (b) {
					GUI.color = GUI.backgroundColor = Color.white;
					// OnGUI runs once per frame here; Unity calls it at least twice, for layout
					// and for repaint, plus once per input event.
					Send (b, "OnGUI");
				}
			tap = null;
			if (next != null) {
				string scene = next;
				next = null;
				Load (scene);
			}
		}

		public static void Wait (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / Time.deltaTime) && !quit; i++) Frame ();
		}

		public static bool Hit (string a, string b)																//first objects so named touch
		{
			GameObject first = GameObject.Find (a), second = GameObject.Find (b);
			if (!first || !second) return false;
			bool trigger = first.GetComponents<Collider2D> ().Concat (second.GetComponents<Collider2D> ()).Any (c => c.isTrigger);
			Touch (first, second, trigger);
			Touch (second, first, trigger);
			return true;
		}

		static void Touch (GameObject self, GameObject other, bool trigger)
		{
			foreach (MonoBehaviour b in self.GetComponents<MonoBehaviour> ())
				if (b) Send (b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D",
				             trigger ? (object)other.GetComponent<Collider2D> () : new Collision2D { gameObject = other });
		}

		static List<MonoBehaviour> Behaviours () { return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList (); }

		internal static void Send (MonoBehaviour b, string message, params object[] args)						//as Unity calls its messages
		{
			MethodInfo method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (b, args);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add ((owner, routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}

		internal static void Remove (GameObject o)																//out of the scene, its coroutines ended
		{
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove (o);
			coroutines.RemoveAll (c => ReferenceEquals (c.owner.gameObject, o));
		}
	}
}
