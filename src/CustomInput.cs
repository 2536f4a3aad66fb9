using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The players' key bindings, named "P{n}{action}"; read from the controls file on first use.
/// </summary>
public static class CustomInput {
	static Dictionary<string, KeyCode> bindings;

	// Four players on one keyboard: Right, Left, Up, Down, Jump, Fire, Drop for each.
	static string[] actions = { "Horizontal+", "Horizontal-", "Vertical+", "Vertical-", "Jump", "Fire", "Drop" };
	static KeyCode[,] defaults = {
		{ KeyCode.D, KeyCode.A, KeyCode.W, KeyCode.S, KeyCode.Z, KeyCode.X, KeyCode.C },
		{ KeyCode.L, KeyCode.J, KeyCode.I, KeyCode.K, KeyCode.U, KeyCode.O, KeyCode.P },
		{ KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightControl, KeyCode.RightShift, KeyCode.Slash },
		{ KeyCode.Keypad6, KeyCode.Keypad4, KeyCode.Keypad8, KeyCode.Keypad5, KeyCode.Keypad0, KeyCode.KeypadPlus, KeyCode.KeypadMinus }
	};

	public static bool GetButton(string name) {
		return Input.GetKey(GetKeyCode(name));
	}

	public static bool GetButtonDown(string name) {
		return Input.GetKeyDown(GetKeyCode(name));
	}

	public static bool GetButtonUp(string name) {
		return Input.GetKeyUp(GetKeyCode(name));
	}

	/// <summary>
	/// 1 with the "+" key held, -1 with the "-" key, 0 with neither or both.
	/// </summary>
	public static float GetAxis(string name) {
		float axis = 0;
		if (GetButton(name + "+"))
			axis += 1;
		if (GetButton(name + "-"))
			axis -= 1;
		return axis;
	}

	public static KeyCode GetKeyCode(string name) {
		if (bindings == null)
			Load();
		return bindings[name];
	}

	public static void SetKeyCode(string name, KeyCode key) {
		if (bindings == null)
			Load();
		bindings[name] = key;
	}

	/// <summary>
	/// The key pressed this frame, or KeyCode.None.
	/// </summary>
	public static KeyCode FetchKey() {
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) {
			if (key != KeyCode.None && Input.GetKeyDown(key))
				return key;
		}
		return KeyCode.None;
	}

	/// <summary>
	/// Writes "name:key" lines, one per binding, as Options does.
	/// </summary>
	public static void Save() {
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, KeyCode> binding in bindings)
			lines.Add(binding.Key + ":" + binding.Value);

		File.WriteAllLines(Application.persistentDataPath + "/controls", lines.ToArray());
	}

	public static void Load() {
		bindings = new Dictionary<string, KeyCode>();
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < actions.Length; j++)
				bindings["P" + (i + 1) + actions[j]] = defaults[i, j];
		}

		if (File.Exists(Application.persistentDataPath + "/controls")) {
			foreach (string line in File.ReadAllLines(Application.persistentDataPath + "/controls")) {
				string[] splittedLine = line.Split(':');
				bindings[splittedLine[0]] = (KeyCode)Enum.Parse(typeof(KeyCode), splittedLine[1]);
			}
		}
	}
}
