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
		CustomInput.Load();
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Run(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	public static GameObject Find(string name) { return Program.Find(name); }

	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
}
