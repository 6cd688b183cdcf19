// Plain stand-in of the Unity engine for running this game's scripts here: scene objects,
// components, messages, coroutines and the host's frame. No renderer, no physics motion, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		/// <summary>
		/// Any string is taken as a tag here; Unity throws when an undefined tag is assigned.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			activeSelf = value;
			if (!value) foreach (MonoBehaviour m in components.OfType<MonoBehaviour>()) m.routines.Clear();
		}

		/// <summary>
		/// Adds the component without calling Awake or OnEnable, unlike Unity, which runs them at
		/// once on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }

		public static GameObject Find (string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag (string tag) { return all.Find(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag(tag); }

		/// <summary>
		/// A method that no component has is skipped silently here; Unity's default logs an error
		/// that the message has no receiver.
		/// </summary>
		public void SendMessage (string method, params object[] args) {
			foreach (Component c in components.ToArray()) c.Call(method, args);
		}

		public void SendMessageUpwards (string method) {
			SendMessage(method);
			if (transform.parent != null) transform.parent.gameObject.SendMessageUpwards(method);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }

		internal object Call (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, args.Select((a, i) => Convert.ChangeType(a, m.GetParameters()[i].ParameterType)).ToArray());
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		// Each running coroutine and the game time at which it resumes.
		internal Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

		public void StartCoroutine (string method, object arg) { StartCoroutine((IEnumerator)Call(method, arg)); }

		public void StartCoroutine (IEnumerator routine) {
			routines.Remove(routine);
			// Only WaitForSeconds can be yielded here, so any other yielded value, null included,
			// throws on the cast, whereas Unity resumes after a null on the next frame.
			if (routine.MoveNext()) routines[routine] = Time.time + ((WaitForSeconds)routine.Current).seconds;
		}

		internal bool live { get { return enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>The host's side: plays one frame as Unity's player loop would.</summary>
	public static class Host {
		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			MonoBehaviour[] scripts = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour m in scripts) if (m.live && !m.started) { m.started = true; m.Call("Start"); }
			foreach (MonoBehaviour m in scripts) if (m.live && m.started) m.Call("Update");
			foreach (MonoBehaviour m in scripts)
				foreach (IEnumerator r in m.routines.Where(r => r.Value <= Time.time).Select(r => r.Key).ToArray())
					if (m.routines.ContainsKey(r)) m.StartCoroutine(r);
			foreach (MonoBehaviour m in scripts) if (m.live && m.started) m.Call("LateUpdate");
			Input.EndFrame();
		}
	}
}
