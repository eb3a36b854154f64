// A plain stand-in of the Unity engine, not Unity: the frame loop (the host's call, of which Unity has no
// public form), time, input, randomness, resources and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Step();
		}

		public static void Step() {
			// Awake and OnEnable wait here for the next Step, while Unity calls them as soon as an
			// active object or component is created.
			foreach (Behaviour b in Behaviours()) if (!b.awake) {
				b.awake = true;
				Send(b, "Awake");
				if (b.enabled) Send(b, "OnEnable");
			}
			Behaviour[] live = Behaviours();
			foreach (Behaviour b in live) if (b.enabled && !b.started) {
				b.started = true;
				Send(b, "Start");
			}
			foreach (Behaviour b in live) if (b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.dead) Send(b, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.gameObject.dead || r.coroutine != null && !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (Time.time >= r.at && !r.Run()) routines.Remove(r);
			}
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Trigger messages need no physics body here, whereas Unity also needs one,
					// such as a Rigidbody, on one of the pair.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
				}
			foreach (var pair in now) Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching) if (!now.Contains(pair)) Touch(pair, "OnTriggerExit");
			touching = now;
			foreach (var d in doomed.ToArray()) if (d.at <= Time.time) {
				doomed.Remove(d);
				Kill(d.obj);
			}
			SceneManager.EndFrame();
			Time.time += Time.deltaTime;
			Input.EndFrame();
		}

		// For tests: an empty scene, with nothing pending.
		public static void Reset() {
			Unload(true);
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			SceneManager.next = null;
			SceneManager.loading = null;
			Input.SetMouseButton(false);
			Input.EndFrame();
		}

		internal static void Unload(bool all) {
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && (all || !g.kept)).ToList()) Kill(g);
		}

		static Behaviour[] Behaviours() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToArray();

		internal static List<Collider> Colliders() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		static void Touch((Collider a, Collider b) pair, string message) {
			if (!pair.a.gameObject.dead) pair.a.gameObject.SendMessage(message, pair.b);
			if (!pair.b.gameObject.dead) pair.b.gameObject.SendMessage(message, pair.a);
		}

		static void Kill(GameObject g) {
			if (g.dead) return;
			if (g.activeInHierarchy) g.Toggle(false);
			g.transform.parent?.children.Remove(g.transform);
			Bury(g);
		}

		static void Bury(GameObject g) {
			g.dead = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Bury(child.gameObject);
		}

		// Calls a message by name, private methods too, as Unity does.
		internal static void Send(Component target, string message, object value = null) {
			var key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m)) methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	class Routine {
		public MonoBehaviour owner;
		public string method;
		public float at, repeat;
		public IEnumerator coroutine;

		// Runs the routine once it is due; false when it is over.
		public bool Run() {
			if (coroutine != null) return Next();
			Engine.Send(owner, method);
			at += repeat;
			return repeat > 0;
		}

		public bool Next() {
			if (!coroutine.MoveNext()) return false;
			at = Time.time + (coroutine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed and writable here, so each Step advances the clock by the same amount; in Unity it
		/// is read-only and measured each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled;
		static bool held, down, up;

		/// <summary>
		/// Only the left button exists here: any other index gives false, while Unity reports the
		/// other buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		// The host presses or releases the left button.
		public static void SetMouseButton(bool pressed) {
			if (pressed == held) return;
			held = down = pressed;
			up = !pressed;
		}

		internal static void EndFrame() => down = up = false;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			T asset = new T { name = Path.GetFileName(path) };
			if (asset is TextAsset text) text.text = File.ReadAllText(file);
			return asset;
		}
	}

	public class AsyncOperation {
		internal string scene;
		public float progress { get; internal set; }
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) {
		}
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single }

	public struct Scene {
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {
		// The host's build settings: the scenes by build index.
		public static string[] buildScenes = { };
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		static Scene active;
		internal static string next;
		internal static AsyncOperation loading;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(int sceneBuildIndex) => next = buildScenes[sceneBuildIndex];

		public static void LoadScene(string sceneName) => next = sceneName;

		// The scene is ready (progress 0.9) at the end of this frame and is loaded at the end of the next.
		public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation { scene = sceneName };

		internal static void EndFrame() {
			if (loading?.progress == 0.9f) {
				next = loading.scene;
				loading.progress = 1;
				loading = null;
			} else if (loading != null) loading.progress = 0.9f;
			if (next == null) return;
			Engine.Unload(false);
			active = new Scene { name = next, buildIndex = Array.IndexOf(buildScenes, next) };
			next = null;
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}
