// Stand-in for Unity's static services: Time, Input and KeyCode (keys set by the host through
// Engine), Screen, Application, Resources (prefabs registered by the host, text assets read from the
// Resources folder; art, sound and skins do not ship, so they load as null), Debug, LayerMask and
// QualitySettings. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		internal static double now;	// kept in double, so that timers fall due on the frame they should

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale = 1;
	}

	public enum KeyCode {
		None, Backspace, Tab, Return, Pause, Escape, Space, Quote, Comma, Minus, Period, Slash,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Semicolon, Equals, LeftBracket, Backslash, RightBracket, BackQuote,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Numlock, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public static class Input {
		internal static HashSet<KeyCode> wanted = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		internal static void Advance() {
			down = new HashSet<KeyCode>(wanted);
			down.ExceptWith(held);
			up = new HashSet<KeyCode>(held);
			up.ExceptWith(wanted);
			held = new HashSet<KeyCode>(wanted);
		}
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static bool fullScreen = true;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application {
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "arena");

		// A folder that exists, as Unity makes it; a test or the host may point it elsewhere.
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(dataPath).FullName; }
			set { dataPath = value; }
		}

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		public static void Quit() { Engine.quit = true; }
	}

	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path) {
			Object found;
			if (loaded.TryGetValue(path, out found)) return found;
			Func<GameObject> build;
			if (Engine.prefabs.TryGetValue(path, out build)) found = Engine.Prefab(build);
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories)) {
					string relative = Path.GetRelativePath(folder, file).Replace('\\', '/');
					if (string.Equals(Path.ChangeExtension(relative, null), path, StringComparison.OrdinalIgnoreCase))
						found = new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
				}
			return loaded[path] = found;
		}

		public static Object Load(string path, Type type) {
			Object found = Load(path);
			return type.IsInstanceOfType(found) ? found : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class LayerMask {
		// Unity's built-in layers; the project's own (8 and up) are added by the host.
		public static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };

		public static int NameToLayer(string layerName) {
			int layer;
			return layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}

	public static class QualitySettings {
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}
}
