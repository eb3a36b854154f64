// A plain stand-in of the Unity engine, not Unity: the object model, with only what the game's scripts,
// the DOTween and EasyTouch replacements, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original) {
			GameObject copy = original.Clone(null);
			copy.name = original.name + "(Clone)";
			// The clone is always active here, unlike Unity, where a clone of an inactive object
			// stays inactive.
			copy.activeSelf = true;
			return copy;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(GameObject obj, float t = 0) {
			Engine.doomed.Add((obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(GameObject target) {
			target.kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept, dead;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			if (component is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// This also searches inactive children, while Unity's overload without includeInactive
		/// leaves inactive objects out.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Toggle(value);
		}

		internal void Toggle(bool on) {
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) if (b.awake && b.enabled) Engine.Send(b, on ? "OnEnable" : "OnDisable");
			foreach (Transform child in transform.children.ToArray()) if (child.gameObject.activeSelf) child.gameObject.Toggle(on);
		}

		/// <summary>
		/// A message that no component handles passes silently here; Unity's default option
		/// requires a receiver and logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(m, methodName, value);
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.CloneTo(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			Engine.objects.Add(copy);
			return copy;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

		internal virtual Component CloneTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is Behaviour b) b.awake = b.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		internal bool awake, started;
		bool on = true;

		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (awake && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.routines.Add(new Routine { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { owner = this, coroutine = routine };
			if (r.Next()) Engine.routines.Add(r);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; internal set; }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void SetParent(Transform p) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = pos;
			rotation = rot;
		}

		public Transform GetChild(int index) => children[index];

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
