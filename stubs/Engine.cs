// Stand-in for the Unity engine (namespace UnityEngine), not Unity's code: the objects of a level,
// their components and the frame loop, with only the members that src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {	// a destroyed object tests false
			return o != null && !o.destroyed;
		}

		public static void Destroy(Object obj) {	// out of the level at once
			GameObject go = obj as GameObject;
			if(go != null) go.Remove();
		}

		public static void DontDestroyOnLoad(Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {	// Awake at once
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Send(c, "Awake", null);
			return c;
		}

		public T GetComponent<T>() where T : Component {	// the first component that is a T
			foreach(Component c in components)
				if(c is T) return (T)c;
			return null;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach(Component c in components.ToArray())
				Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name) {	// active objects, oldest first
			foreach(GameObject go in Engine.objects)
				if(go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal void Remove() {
			destroyed = true;
			foreach(Component c in components) c.destroyed = true;
			Engine.objects.Remove(this);
			foreach(Transform child in transform) child.gameObject.Remove();
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component, IEnumerable {

		public Vector3 localPosition;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 position {	// no rotation or scale
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform FindChild(string name) {	// direct children, inactive ones too
			foreach(Transform child in children)
				if(child.gameObject.name == name) return child;
			return null;
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}

	/// Host side of the stand-in (not Unity's API): the levels, one frame, the objects alive.
	public static class Engine {

		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string level;		// the level running
		public static string levelToLoad;	// set by Application.LoadLevel
		public static bool fresh;		// a level built, its scripts not started
		public static bool quit;		// Application.Quit called

		public static void Load(string name) {	// objects not kept go, the level is built
			foreach(GameObject go in objects.ToArray())
				if(go.transform.parent == null && !go.kept) go.Remove();
			level = name;
			fresh = true;
			levels[name]();
		}

		public static void Frame() {
			fresh = false;
			foreach(MonoBehaviour mb in Scripts()) {
				if(mb.started) continue;
				mb.started = true;
				Send(mb, "Start", null);
			}
			foreach(MonoBehaviour mb in Scripts())
				if(mb.started) Send(mb, "Update", null);
			Input.Clear();
			if(levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() {	// active and enabled ones, oldest first
			foreach(GameObject go in objects.ToArray())
				foreach(Component c in go.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if(mb && mb.enabled && go.activeInHierarchy) yield return mb;
				}
		}

		internal static void Send(Component c, string method, object value) {	// a script's own method, private too
			if(!c) return;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null) return;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}
}
