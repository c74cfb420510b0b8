// Stand-in for the engine's components: only the members the scripts and the example call.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Runs the routine to its first yield now; the frame loop resumes it later.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider : Component {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("AudioSource: " + clip.name + " played");
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Color color;
	}
}

namespace UnityEngine.SceneManagement {
	// Empty: PlayerTrigger names the namespace and uses nothing from it.
	public static class SceneManager {
	}
}
