// Stand-in for the engine's Object and GameObject: only the members the scripts and the example call.
using System.Collections.Generic;

namespace UnityEngine {
#pragma warning disable 660, 661
	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object counts as null.
		static object Live (Object o) {
			return (object)o == null || o.destroyed ? null : o;
		}
		public static bool operator == (Object a, Object b) { return Live (a) == Live (b); }
		public static bool operator != (Object a, Object b) { return Live (a) != Live (b); }
		public static implicit operator bool (Object o) { return Live (o) != null; }

		public static void DontDestroyOnLoad (Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		}

		public static void DestroyObject (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject go) {
				foreach (var c in go.components) c.destroyed = true;
				Engine.objects.Remove (go);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool keep;
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			foreach (var c in components)
				if (c is T t) return t;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			Engine.Call (c, "Awake", null);
			return c;
		}

		// The first active object of that name, or null.
		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeSelf);
		}

		// Calls the method on each script of the object that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach (var c in components.ToArray ())
				if (c is MonoBehaviour) Engine.Call (c, methodName, value);
		}
	}
}
