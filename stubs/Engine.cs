// Stand-in for the rest of the Unity engine (UnityEngine and UnityEngine.SceneManagement) that the
// game's scripts call: values, time, application, input, PlayerPrefs, Resources, Random, Debug,
// assets, Animator and AudioSource.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => "(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public struct Quaternion {
		public static Quaternion identity => default;
	}

	public static class Time {
		public static float deltaTime => Host.FrameTime;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine {}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// Loads at the end of the frame.
		public static void LoadLevel(string name) => Host.LoadLevel(name);
		public static void OpenURL(string url) => Host.Out.WriteLine("url: " + url);

		public static void Quit() {
			Host.Out.WriteLine("quit");
			Host.Quit = true;
		}
	}

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

	public static class Screen {
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Input {
		public static bool GetKeyDown(string name) => Host.Key == name;
	}

	// Kept in memory and written to the start's file when it ends.
	public static class PlayerPrefs {
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static void SetInt(string key, int value) => Host.prefs[key] = value.ToString();
		public static string GetString(string key) => Host.prefs.TryGetValue(key, out string value) ? value : "";
		public static void SetString(string key, string value) => Host.prefs[key] = value;
	}

	public static class Resources {
		// A Sprite is a blank placeholder named by the path; a TextAsset is the text of that file
		// under the Resources folder copied next to the build.
		public static Object Load(string path, Type systemTypeInstance) {
			if (systemTypeInstance != typeof(TextAsset)) return new Sprite { name = path };
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public static class Random {
		public static int Range(int min, int max) => Host.random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Host.Log.WriteLine(message);
		public static void LogError(object message) => Host.Log.WriteLine("error: " + message);
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class Animator : Component {
		public string state { get; private set; }
		public void Play(string stateName) => state = stateName;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot) => Host.Out.WriteLine("sound: " + oneShot?.name);
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
	}
}

namespace UnityEngine.UI {
	// Stand-in for Unity UI's Graphic, Image and Text: what they show is kept for the start to print.
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Image : Graphic {
		public Sprite sprite;
		public void SetNativeSize() {}
	}

	public class Text : Graphic {
		public string text;
	}
}

namespace UnityScript.Lang {
	// Stand-in for UnityScript's dynamic Array.
	public class Array {
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
		public int length => items.Count;
		public object this[int index] => items[index];
		public void Add(object value) => items.Add(value);
		public string join(string separator) => string.Join(separator, items);
	}
}
