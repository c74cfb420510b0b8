// Stand-in for the engine's frame loop (its own small class, not the engine's): scenes by build index,
// Start once then Update on active objects' scripts, coroutines, and scene loads after the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		const float frame = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static Action[] scenes;
		static readonly List<Routine> routines = new List<Routine> ();
		internal static int pending = -1;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		// A fresh start: every object goes, even those kept across loads, then scene index loads.
		public static void Begin (Action[] builders, int index) {
			foreach (var o in objects.ToArray ()) Object.DestroyObject (o);
			routines.Clear ();
			pending = -1;
			Time.timeScale = 1;
			AudioListener.pause = false;
			scenes = builders;
			Load (index);
		}

		static void Load (int index) {
			foreach (var o in objects.ToArray ())
				if (!o.keep) Object.DestroyObject (o);
			Application.loadedLevel = index;
			scenes[index] ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frame); i++) Frame ();
		}

		static void Frame () {
			Time.deltaTime = frame * Time.timeScale;
			foreach (var r in routines.ToArray ()) {
				// A routine stops with its object, and waits in game time.
				if (!r.owner || !r.owner.gameObject.activeSelf) routines.Remove (r);
				else if ((r.wait -= Time.deltaTime) <= 0) {
					routines.Remove (r);
					Resume (r);
				}
			}
			foreach (var b in Scripts ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (var b in Scripts ()) Call (b, "Update", null);
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Load (index);
			}
		}

		static List<MonoBehaviour> Scripts () {
			var list = new List<MonoBehaviour> ();
			foreach (var o in objects)
				if (o.activeSelf)
					foreach (var c in o.components)
						if (c is MonoBehaviour b) list.Add (b);
			return list;
		}

		internal static void Resume (Routine r) {
			if (!r.steps.MoveNext ()) return;
			r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add (r);
		}

		// As in the engine, a script's exception is logged and the frame goes on.
		internal static void Call (Component c, string method, object value) {
			var m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try {
				if (m != null && c) m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}
