using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example host does, with a fresh persistent data folder, and runs its
/// commands.
/// </summary>
public static class Game {
	static bool registered;

	public static void Start(string scene = "main_menu") {
		if (!registered) Scenes.Register();
		registered = true;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		MainMenuHandler.menuPart = null;
		Menu.guiLayer = null;
		Time.timeScale = 1;
		foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode))) Engine.SetKey(key, false);
		CustomInput.Load();
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	/// <summary>Loads the level with the given players (1 to 4) joined, as the level button does.</summary>
	public static void StartLevel(params int[] players) {
		Options.activePlayers = new bool[4];
		foreach (int n in players) Options.activePlayers[n - 1] = true;
		Start(Scenes.LEVEL);
	}

	/// <summary>The live player with number n, or null.</summary>
	public static PlayerController Player(int n) {
		foreach (Object c in Object.FindObjectsOfType(typeof(PlayerController)))
			if (((PlayerController)c).playerNo == n && !((PlayerController)c).isDead) return (PlayerController)c;
		return null;
	}

	public static void Run(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>The host's "#id" name for an object or a component's object.</summary>
	public static string Id(Object o) {
		return "#" + (o is Component ? ((Component)o).gameObject : o).GetHashCode();
	}

	public static GameObject Find(string name) { return Program.Find(name); }

	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	/// <summary>The text of a file the game saved in its data folder.</summary>
	public static string Saved(string file) { return File.ReadAllText(Application.persistentDataPath + "/" + file); }
}
