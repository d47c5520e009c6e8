// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform, RectTransform): the members the game's scripts call, with Unity's
// behaviour. Frames, coroutines and scenes are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		// Clones the object with its children and components; Awake runs on the clone at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Host.Clone((GameObject)original);
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy(Object obj, float t = 0) => Host.Destroy((GameObject)obj, t);

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public override string ToString() => name + " (" + GetType().FullName + ")";
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, prefab, destroyed;
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			prefab = Host.MakingPrefab;
			AddComponent(typeof(RectTransform));
			Host.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		// Hiding an object hides its children too; coroutines running on them end.
		public void SetActive(bool value) => active = value;

		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Host.Awake(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		// Calls the method, public or not, on every component that has it.
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				received = true;
				Host.Invoke(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// A name, or a path "a/b/c" of names up the hierarchy; active objects only.
		public static GameObject Find(string name) {
			string[] path = name.Trim('/').Split('/');
			return Host.Objects.FirstOrDefault(o => OnPath(o.transform, path, path.Length - 1));
		}

		static bool OnPath(Transform t, string[] path, int i) =>
			t != null && t.name == path[i] && (i == 0 || OnPath(t.parent, path, i - 1));

		public static GameObject FindWithTag(string tag) => Host.Objects.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component {
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	// position is the parent's position plus localPosition; scale does not enter it.
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		// Keeps the world position, as Unity does.
		public void SetParent(Transform newParent) {
			Vector3 keep = position;
			Attach(newParent);
			position = keep;
		}

		// A child of that name, active or not.
		public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);

		internal void Attach(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class RectTransform : Transform {}
}
