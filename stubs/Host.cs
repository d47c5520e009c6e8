// Host side of the engine stand-in, under names Unity does not use: the scene registry, frame
// stepping (a fixed 1/30 s), coroutines, Destroy and LoadLevel at the end of a frame, key input,
// the saved PlayerPrefs file and the output that the start prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using UnityEngine.Advertisements;

[assembly: InternalsVisibleTo("play")]

namespace UnityEngine {
	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator iterator;
			public int wakeFrame;
			public double wakeTime;
		}

		public const float FrameTime = 1f / 30;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static TextWriter Out = Console.Out, Log = Console.Error;
		public static string Key;
		public static bool Quit, MakingPrefab;
		public static ShowResult AdResult;
		internal static Dictionary<string, string> prefs;
		internal static System.Random random = new System.Random();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(GameObject obj, double time)> doomed = new List<(GameObject, double)>();
		static List<Component> unawakened;
		static string levelToLoad, prefsFile;
		static int frame;

		public static double Time => frame * (double)FrameTime;
		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

		// Forgets every object, prefab, scene and saved value, then reads PlayerPrefs from the file.
		public static void Reset(string file) {
			objects.Clear(); routines.Clear(); doomed.Clear(); Scenes.Clear();
			frame = 0; Key = levelToLoad = null; Quit = MakingPrefab = false;
			AdResult = ShowResult.Finished;
			Application.loadedLevelName = null;
			Screen.orientation = default;
			Social.Reset();
			prefsFile = file;
			prefs = new Dictionary<string, string>();
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		public static void SavePrefs() {
			if (prefsFile != null) File.WriteAllLines(prefsFile, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		internal static void Add(GameObject obj) {
			if (!obj.prefab) objects.Add(obj);
		}

		// Builds a scene or a clone; Awake waits until every object and field of it is in place.
		static T Build<T>(Func<T> build) {
			List<Component> outer = unawakened;
			unawakened = new List<Component>();
			T built = build();
			List<Component> awake = unawakened;
			unawakened = outer;
			awake.ForEach(c => Call(c, "Awake"));
			return built;
		}

		internal static void Awake(Component component) {
			if (component.gameObject.prefab) return;
			if (unawakened != null) unawakened.Add(component);
			else Call(component, "Awake");
		}

		internal static GameObject Clone(GameObject original) => Build(() => {
			var map = new Dictionary<object, object>();
			GameObject clone = Copy(original, null, map);
			clone.name = original.name + "(Clone)";
			foreach (Component component in map.Values.OfType<Component>())
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && map.TryGetValue(value, out object mapped))
							field.SetValue(component, mapped);
			return clone;
		});

		// References to the original's own objects are mapped to the clone's.
		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.active);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.Attach(parent);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.components.Skip(1)) {
				Component c = component.Copy();
				c.gameObject = copy;
				c.started = false;
				copy.components.Add(c);
				map[component] = c;
				Awake(c);
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void Destroy(GameObject obj, float delay) => doomed.Add((obj, Time + delay));

		static void Remove(GameObject obj) {
			obj.destroyed = true;
			objects.Remove(obj);
			obj.transform.children.ToList().ForEach(child => Remove(child.gameObject));
			obj.transform.Attach(null);
		}

		internal static void LoadLevel(string name) => levelToLoad = name;

		// Every object that DontDestroyOnLoad did not keep goes; then the scene is built.
		public static void Load(string name) {
			objects.Where(o => o.transform.parent == null && !o.kept).ToList().ForEach(Remove);
			Application.loadedLevelName = name;
			Out.WriteLine("scene: " + name);
			if (Scenes.TryGetValue(name, out Action build)) Build(() => { build(); return 0; });
			else Debug.LogError("Level '" + name + "' couldn't be loaded: it is not declared.");
		}

		// One frame: Start where due, Update, coroutines, then destroys and the level load.
		public static void Step() {
			frame++;
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started && Live(b))) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in live.Where(Live)) Call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (!Live(r.owner)) routines.Remove(r);
				else if (frame >= r.wakeFrame && Time >= r.wakeTime - 1e-6) Resume(r);
			foreach (var d in doomed.Where(d => d.time <= Time + 1e-6).ToList()) {
				doomed.Remove(d);
				Remove(d.obj);
			}
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
			Key = null;
		}

		public static void Run(double seconds) {
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !Quit; frames--) Step();
		}

		static bool Live(Component c) => !c.gameObject.destroyed && c.gameObject.activeInHierarchy;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator iterator) {
			var routine = new Routine { owner = owner, iterator = iterator };
			routines.Add(routine);
			Resume(routine);
			return new Coroutine();
		}

		// Runs the iterator to its next yield: WaitForSeconds resumes after that much game time,
		// anything else on the next frame.
		static void Resume(Routine r) {
			try {
				if (!r.iterator.MoveNext()) { routines.Remove(r); return; }
			} catch (Exception e) {
				routines.Remove(r);
				Debug.LogError(e);
				if (Throw) throw;
				return;
			}
			r.wakeFrame = frame + 1;
			r.wakeTime = r.iterator.Current is WaitForSeconds wait ? Time + wait.seconds : 0;
		}

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		static void Call(Component component, string message) {
			if (!(component is MonoBehaviour)) return;
			var key = (component.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) Invoke(component, method, null);
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		public static object Invoke(object target, MethodInfo method, object[] args) {
			try {
				return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
				if (Throw) ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		// Set by the tests, so that a script's exception fails them.
		public static bool Throw;
	}
}
