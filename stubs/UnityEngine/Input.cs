// Plain stand-in of the Unity engine for running this game's scripts here: input that the host
// sets, game time, levels, saved settings in memory, and no loadable resources.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public class Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		// Set by the host: the pointer, whether its button is held, the touches, a key pressed this frame and the tilt.
		public static Vector3 mousePosition, acceleration;
		public static bool mouseHeld;
		public static KeyCode keyPressed;
		public static List<Touch> touches = new List<Touch>();
		static bool mouseWasHeld;

		public static bool GetKeyDown (KeyCode key) { return keyPressed == key; }
		public static bool GetMouseButton (int button) { return mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButtonUp (int button) { return !mouseHeld && mouseWasHeld; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }

		internal static void EndFrame () {
			mouseWasHeld = mouseHeld;
			keyPressed = KeyCode.None;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			foreach (Touch t in touches) t.phase = TouchPhase.Stationary;
		}
	}

	public static class Time {
		public static float time, deltaTime;
		internal static float levelStart;
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application {
		public static int loadedLevel;
		public static RuntimePlatform platform;

		public static void LoadLevel (int index) {
			GameObject.all.Clear();
			loadedLevel = index;
			Time.levelStart = Time.time;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	public static class Resources {
		// No assets are shipped with the stand-in.
		public static Object Load (string path) { return null; }
	}
}
