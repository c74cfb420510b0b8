// The engine's part of running the game, no more: the scenes built in code by build index, as the engine
// would load them, then frames, taps and contacts typed on standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static readonly Action[] All = { LoadingScene, MenuScene, LevelScene };

	public static void LoadingScene () {
		new GameObject ("Loading").AddComponent<Loading> ();
	}

	public static void MenuScene () {
		var menu = Holder<MainMenu> ("Menu");
		menu.SoundPanel.SetActive (false);
		menu.GraphicsPanel.SetActive (false);
		foreach (var button in new[] { menu.LButton, menu.MButton, menu.HButton })
			button.AddComponent<Image> ();
		new GameObject ("Music").AddComponent<Music> ();
	}

	public static void LevelScene () {
		var manager = Holder<Manager> ("Horse");
		manager.gameObject.AddComponent<HorseController> ();
		Touchable (manager.gameObject, "horse1");
		Holder<PlayerTrigger> ("Player").UnlockPanel2.SetActive (false);
		Touchable (new GameObject ("Horse2"), "horse2");
		Touchable (new GameObject ("Horse3"), "horse3");
		Touchable (new GameObject ("Cliff"), "fall");
		// The camera hint.
		manager.cameratext.AddComponent<Text> ().text = "Drag to look around";
		manager.cameratext.AddComponent<AudioSource> ();
		manager.cameratext.AddComponent<TextScript> ().sound = new AudioClip { name = "type" };
	}

	static void Touchable (GameObject target, string tag) {
		target.tag = tag;
		target.AddComponent<Collider> ();
	}

	// The script on a new object, with each object and label it holds made and named after its field.
	static T Holder<T> (string name) where T : MonoBehaviour, new () {
		var script = new GameObject (name).AddComponent<T> ();
		foreach (var field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof (GameObject))
				field.SetValue (script, new GameObject (field.Name));
			else if (field.FieldType == typeof (Text))
				field.SetValue (script, new GameObject (field.Name).AddComponent<Text> ());
			else if (field.FieldType == typeof (GameObject[]))
				field.SetValue (script, Enumerable.Range (0, 3).Select (i => new GameObject (field.Name + " " + i)).ToArray ());
		}
		return script;
	}

	static void Show () {
		Console.WriteLine ("scene {0}, time scale {1}, audio {2}", Application.loadedLevel, Time.timeScale, AudioListener.pause ? "paused" : "on");
		foreach (var o in Engine.objects.Where (o => o.activeSelf)) {
			var label = o.GetComponent<Text> ();
			var image = o.GetComponent<Image> ();
			Console.WriteLine ("  " + o.name + (label ? ": " + label.text : "") + (image && image.color.a > 0 ? " " + image.color : ""));
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// One typed command: wait S, send OBJECT METHOD [OTHER], move OBJECT X Y Z or show.
	public static void Command (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (w.Length == 0) return;
			else if (w[0] == "wait") Engine.Run (Number (w[1]));
			else if (w[0] == "send") Find (w[1]).SendMessage (w[2], w.Length > 3 ? Find (w[3]).GetComponent<Collider> () : null);
			else if (w[0] == "move") Find (w[1]).transform.position = new Vector3 (Number (w[2]), Number (w[3]), Number (w[4]));
			else if (w[0] == "show") Show ();
			else Console.WriteLine ("commands: wait S, send OBJECT METHOD [OTHER], move OBJECT X Y Z, show");
		} catch (Exception e) {
			Console.WriteLine (e.Message);
		}
	}

	static void Main () {
		Engine.Begin (All, 0);
		string line;
		while ((line = Console.ReadLine ()) != null) Command (line);
	}
}
