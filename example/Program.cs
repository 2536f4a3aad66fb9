// The start: plays the engine's part. Registers the scenes and prefabs, loads the main menu and
// runs frames from commands, one a line, on standard input (see README).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Register();
		Engine.LoadLevel("main_menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Runs one command; each runs one frame after its action, but press (two), wait (N) and show (none).
	/// </summary>
	public static void Run(string line) {
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0]) {
			case "press":
				Engine.SetKey(Key(words[1]), true);
				Engine.Frame();
				Engine.SetKey(Key(words[1]), false);
				break;
			case "hold": Engine.SetKey(Key(words[1]), true); break;
			case "release": Engine.SetKey(Key(words[1]), false); break;
			case "wait":
				for (int i = 0; i < int.Parse(words[1]); i++) Engine.Frame();
				return;
			case "click": Find(words[1]).SendMessage("OnMouseDown"); break;
			case "enter": Find(words[1]).SendMessage("OnMouseEnter"); break;
			case "exit": Find(words[1]).SendMessage("OnMouseExit"); break;
			case "gui": Engine.SetControl(int.Parse(words[1]), words.Length > 2 ? words[2] : null); break;
			case "touch":
			case "untouch":
				GameObject a = Find(words[1]), b = Find(words[2]);
				string message = words[0] == "touch" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
				a.SendMessage(message, b.GetComponent<Collider2D>());
				b.SendMessage(message, a.GetComponent<Collider2D>());
				break;
			case "show": Console.Write(Show()); return;
			default: throw new ArgumentException("unknown command: " + words[0]);
		}
		Engine.Frame();
	}

	static KeyCode Key(string name) {
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}

	/// <summary>An active object by name, or any live one by "#id".</summary>
	public static GameObject Find(string name) {
		GameObject found = name.StartsWith("#") ? Engine.objects.Find(go => "#" + go.GetHashCode() == name) : GameObject.Find(name);
		if (found == null) throw new ArgumentException("no object " + name);
		return found;
	}

	public static string Show() {
		StringBuilder screen = new StringBuilder();
		screen.AppendFormat(CultureInfo.InvariantCulture, "scene {0}, time {1:F2}\n", Engine.loadedScene, Time.time);
		foreach (GameObject go in Engine.activeObjects()) {
			screen.Append('#').Append(go.GetHashCode()).Append(' ').Append(go.name).Append(' ').Append(go.transform.position);
			TextMesh mesh = go.GetComponent<TextMesh>();
			GUIText guiText = go.GetComponent<GUIText>();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (mesh != null || guiText != null)
				screen.Append(" \"").Append((mesh != null ? mesh.text : guiText.text).Replace("\n", "\\n")).Append('"');
			if (mesh != null) screen.Append(' ').Append(mesh.color);
			if (sprite != null) screen.Append(' ').Append(sprite.color);
			if (go.rigidbody2D != null) screen.Append(" velocity ").Append(go.rigidbody2D.velocity);
			if (go.renderer != null && !go.renderer.enabled) screen.Append(" hidden");
			screen.Append('\n');
		}
		foreach (string control in Engine.controls) screen.Append("[gui ").Append(control).Append("]\n");
		return screen.ToString();
	}
}
