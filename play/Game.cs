// The start: it does the host's part and no more. It declares each scene's objects and prefabs
// (Scenes.cs), wires their components' public fields as the inspector would, runs frames, takes
// typed commands and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game {
	static Dictionary<string, Type> types;
	static Dictionary<string, GameObject> prefabs;

	public static void Main(string[] args) {
		Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) Command(line);
		Host.SavePrefs();
	}

	// Declares the prefabs and scenes, then loads 00_preTitle; no frame has run yet.
	public static void Boot(string prefsFile) {
		Host.Reset(prefsFile);
		types ??= typeof(title).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
			.Where(t => t.IsSubclassOf(typeof(Component))).ToDictionary(t => t.Name);
		prefabs = new Dictionary<string, GameObject>();
		Host.MakingPrefab = true;
		List<GameObject>[] made = Prefabs.Select(Declare).ToArray();
		Host.MakingPrefab = false;
		foreach (List<GameObject> prefab in made) prefabs[prefab[0].name] = prefab[0];
		foreach (List<GameObject> prefab in made) Wire(prefab);
		foreach (KeyValuePair<string, string> scene in Scenes) Host.Scenes[scene.Key] = () => Wire(Declare(scene.Value));
		Host.Load("00_preTitle");
	}

	// A line a object: its name (!name: inactive; name#tag: tagged), then its components and
	// @x,y for its local position; "btn" stands for Image Animator fxBtns. A tab more than the
	// line above makes it that line's child. An Image starts with a blank sprite of its object's
	// name, as a scene holds its art.
	static List<GameObject> Declare(string text) {
		var made = new List<GameObject>();
		var parents = new List<Transform>();
		foreach (string line in text.Split('\n')) {
			string[] words = line.Trim().Split(' ');
			string[] head = words[0].Split('#');
			var obj = new GameObject(head[0].TrimStart('!'));
			int depth = line.Length - line.TrimStart('\t').Length;
			parents.RemoveRange(depth, parents.Count - depth);
			obj.transform.Attach(parents.LastOrDefault());
			parents.Add(obj.transform);
			if (head.Length > 1) obj.tag = head[1];
			foreach (string word in words.Skip(1)) {
				if (word[0] == '@') {
					float[] xy = word.Substring(1).Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
					obj.transform.localPosition = new Vector3(xy[0], xy[1], 0);
				} else foreach (string type in (word == "btn" ? "Image Animator fxBtns" : word).Split(' ')) obj.AddComponent(types[type]);
			}
			Image image = obj.GetComponent<Image>();
			if (image != null) image.sprite = new Sprite { name = obj.name };
			obj.SetActive(words[0][0] != '!');
			made.Add(obj);
		}
		return made;
	}

	// A Sprite or AudioClip field gets a blank placeholder named after the field; a GameObject,
	// Text or Image field the object of the field's name among those declared with it, else the
	// prefab of that name.
	static void Wire(List<GameObject> made) {
		foreach (Component component in made.SelectMany(o => o.components).Where(c => c.GetType().Assembly == typeof(title).Assembly))
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.GetValue(component) != null) continue;
				if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(AudioClip)) {
					var asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
					asset.name = field.Name;
					field.SetValue(component, asset);
				} else if (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component))) {
					GameObject obj = made.FirstOrDefault(o => o.name == field.Name) ?? prefabs.GetValueOrDefault(field.Name);
					field.SetValue(component, field.FieldType == typeof(GameObject) ? obj : obj?.GetComponent(field.FieldType));
				}
			}
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
			case "wait":
				Host.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "press":
				Press(words[1], words.Skip(2).Select(w => int.TryParse(w, out int n) ? n : (object)w).ToArray());
				Host.Step();
				break;
			case "key":
				Host.Key = words[1];
				Host.Step();
				break;
			case "drag":
				GameObject.Find(words[1]).transform.localPosition.x += float.Parse(words[2], CultureInfo.InvariantCulture);
				Host.Step();
				break;
			case "show":
				Show();
				break;
			case "quit":
				Host.Quit = true;
				break;
			case null:
				break;
			default:
				Debug.LogError("unknown command: " + line);
				break;
		}
	}

	// What a button's tap does: calls the method on the component of the active object that has it.
	static void Press(string target, object[] args) {
		int dot = target.LastIndexOf('.');
		GameObject obj = GameObject.Find(target.Substring(0, dot));
		MethodInfo method = null;
		Component component = obj?.components.FirstOrDefault(c =>
			(method = c.GetType().GetMethod(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) != null
			&& method.GetParameters().Length == args.Length);
		if (component == null) Debug.LogError("nothing to press: " + target);
		else Host.Invoke(component, method, args);
	}

	static void Show() {
		Host.Out.WriteLine(Application.loadedLevelName);
		foreach (GameObject obj in Host.Objects) {
			var shown = new List<string>();
			string text = obj.GetComponent<Text>()?.text;
			if (!string.IsNullOrEmpty(text)) shown.Add("text \"" + text.Replace("\n", "\\n") + "\"");
			Sprite sprite = obj.GetComponent<Image>()?.sprite;
			if (sprite != null) shown.Add("sprite " + sprite.name);
			Graphic graphic = obj.GetComponent<Graphic>();
			if (graphic != null && !graphic.color.Equals(Color.white)) shown.Add("colour " + graphic.color);
			float scale = obj.transform.localScale.x;
			if (scale != 1) shown.Add("scale " + scale.ToString("0.###", CultureInfo.InvariantCulture));
			string state = obj.GetComponent<Animator>()?.state;
			if (state != null) shown.Add("animation " + state);
			string parent = obj.transform.parent == null ? "" : obj.transform.parent.name + "/";
			if (shown.Count > 0) Host.Out.WriteLine("  " + parent + obj.name + ": " + string.Join(", ", shown));
		}
		foreach (AudioSource source in Host.Objects.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null))
			Host.Out.WriteLine("music: " + (source.clip?.name ?? "none") + (source.isPlaying ? " playing" : " stopped"));
	}
}
