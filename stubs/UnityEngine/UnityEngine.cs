// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the game's scripts, the start and the tests call. It keeps the scene's objects and runs
// their frames and coroutines; nothing here moves, renders or simulates physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();

		/// <summary>
		/// The components of type T on the objects active in the hierarchy.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object =>
			Engine.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).Where (c => c != null).ToArray ();
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Like Unity's, finds only objects active in the hierarchy.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		internal IEnumerable<Component> Components => components.ToList ();

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each of the object's components.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component c in Components)
				received |= Engine.Call (c, methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (routine); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;

		public Transform FindChild (string name) =>
			Engine.objects.Select (g => g.transform).FirstOrDefault (t => t.parent == this && t.name == name);
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public class Collider : Component { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animation : Behaviour {
		string clip;
		public bool Play (string animation) { clip = animation; return true; }
		public bool IsPlaying (string name) => clip == name;
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination { get; private set; }
		public bool SetDestination (Vector3 target) { destination = target; return true; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void Save () { }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }
	}

	/// <summary>
	/// The engine's own loop, which the host (the start, the tests) drives a frame at a time.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(IEnumerator routine, float at)> coroutines = new List<(IEnumerator, float)> ();
		// Kept exact, so that frames of 0.1 s add up to whole seconds.
		static decimal clock;

		/// <summary>
		/// One frame: advances Time.time by seconds times Time.timeScale, calls Start once and then
		/// Update on each enabled behaviour of the objects active in the hierarchy, and resumes each
		/// coroutine whose wait has passed.
		/// </summary>
		public static void Step (float seconds) {
			clock += (decimal) seconds * (decimal) Time.timeScale;
			Time.time = (float) clock;
			foreach (GameObject g in objects.Where (g => g.activeInHierarchy).ToList ())
				foreach (MonoBehaviour b in g.Components.OfType<MonoBehaviour> ().Where (b => b.enabled)) {
					if (!b.started) {
						b.started = true;
						Call (b, "Start", null);
					}
					Call (b, "Update", null);
				}
			foreach (var c in coroutines.ToList ())
				if (c.at <= Time.time && coroutines.Remove (c))
					Resume (c.routine);
		}

		internal static void Resume (IEnumerator routine) {
			try {
				if (routine.MoveNext ())
					coroutines.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			} catch (Exception e) {
				Debug.Log (e);
			}
		}

		/// <summary>
		/// Calls a script's method by name; what it throws is logged, as Unity does.
		/// </summary>
		internal static bool Call (Component c, string method, object value) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null)
				return false;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// Set by the host: builds the scene of the given build index anew.
		/// </summary>
		public static Action<int> sceneLoaded;

		/// <summary>
		/// Drops the scene's objects and coroutines, then has the host build the new scene.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			Engine.objects.Clear ();
			Engine.coroutines.Clear ();
			Application.loadedLevel = sceneBuildIndex;
			sceneLoaded?.Invoke (sceneBuildIndex);
		}
	}
}
