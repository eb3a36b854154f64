// A plain stand-in of the Unity engine, not Unity: components that keep their state where the scripts and
// the tests read it back, the camera, the UI, events, the event system and the navigation agent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		internal override Component CloneTo(GameObject owner) {
			Animator copy = (Animator)base.CloneTo(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class Animation : Behaviour {
		string clip;
		/// <summary>
		/// No clip ever ends here, so after any Play or CrossFade isPlaying stays true, while in
		/// Unity a clip that is not looped stops and isPlaying turns false.
		/// </summary>
		public bool isPlaying => clip != null;

		public bool IsPlaying(string name) => clip == name;

		public void Play(string animation) => clip = animation;

		public void CrossFade(string animation, float fadeLength = 0.3f) => clip = animation;

		// A blend adds to the clip that plays and does not replace it.
		public void Blend(string animation, float targetWeight) {
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		/// <summary>
		/// This plays nothing and creates no object, unlike Unity, which plays the clip from a
		/// temporary object placed at the position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class Light : Behaviour {
	}

	public class Texture : Object {
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public struct Material {
		public Color color;
		public Texture mainTexture;
	}

	public class Renderer : Behaviour {
		public Material material = new Material { color = Color.white };
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class LineRenderer : Renderer {
		Vector3 start, end;

		public void SetPosition(int index, Vector3 position) {
			if (index == 0) start = position;
			else end = position;
		}

		public Vector3 GetPosition(int index) => index == 0 ? start : end;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Ray ScreenPointToRay(Vector3 pos) {
			float half = Screen.height / 2f, tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Ray(transform.position, transform.rotation * new Vector3((pos.x - Screen.width / 2f) / half * tan, (pos.y - half) / half * tan, 1));
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent {
		UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;

		public void RemoveListener(UnityAction call) => calls -= call;

		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
	}

	public class Button : Behaviour {
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class Scrollbar : Behaviour {
		public float size;
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
		public static EventSystem current { get; private set; }
		// The host says whether the pointer is over a UI object.
		public bool pointerOverGameObject;

		void OnEnable() => current = this;

		public bool IsPointerOverGameObject() => pointerOverGameObject;
	}
}

namespace UnityEngine.AI {
	// Walks straight to its destination while enabled.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target) {
			destination = target;
			return true;
		}

		public void ResetPath() => destination = null;

		void Update() {
			if (destination is not Vector3 d) return;
			Vector3 way = d - transform.position;
			transform.position += way.magnitude <= speed * Time.deltaTime ? way : way.normalized * (speed * Time.deltaTime);
		}
	}
}
