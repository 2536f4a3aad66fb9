using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Records kept in the highscores file as "key:data:date" lines; durations are whole seconds.
/// </summary>
public static class Highscores {
	public const string GAME_LONGEST = "game_longest";
	public const string GAME_SHORTEST = "game_shortest";
	public const string MOST_DEATHS = "most_deaths";

	public class Highscore {
		public string data;
		public DateTime when;
	}

	public static Dictionary<string, Highscore> loadHighscores() {
		Dictionary<string, Highscore> highscores = new Dictionary<string, Highscore>();
		if (File.Exists(Application.persistentDataPath + "/highscores")) {
			foreach (string line in File.ReadAllLines(Application.persistentDataPath + "/highscores")) {
				string[] splittedLine = line.Split(':');
				Highscore highscore = new Highscore();
				highscore.data = splittedLine[1];
				highscore.when = DateTime.ParseExact(splittedLine[2], "yyyy-MM-dd", CultureInfo.InvariantCulture);
				highscores[splittedLine[0]] = highscore;
			}
		}
		return highscores;
	}

	/// <summary>
	/// A finished game replaces the longest when longer, the shortest when shorter and the most
	/// deaths when more.
	/// </summary>
	public static void saveGame(long seconds, int mostDeaths) {
		Dictionary<string, Highscore> highscores = loadHighscores();
		if (!highscores.ContainsKey(GAME_LONGEST) || seconds > long.Parse(highscores[GAME_LONGEST].data))
			highscores[GAME_LONGEST] = new Highscore { data = seconds.ToString(), when = DateTime.Today };
		if (!highscores.ContainsKey(GAME_SHORTEST) || seconds < long.Parse(highscores[GAME_SHORTEST].data))
			highscores[GAME_SHORTEST] = new Highscore { data = seconds.ToString(), when = DateTime.Today };
		if (!highscores.ContainsKey(MOST_DEATHS) || mostDeaths > int.Parse(highscores[MOST_DEATHS].data))
			highscores[MOST_DEATHS] = new Highscore { data = mostDeaths.ToString(), when = DateTime.Today };

		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, Highscore> highscore in highscores)
			lines.Add(highscore.Key + ":" + highscore.Value.data + ":" + highscore.Value.when.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

		File.WriteAllLines(Application.persistentDataPath + "/highscores", lines.ToArray());
	}

	/// <summary>
	/// Minutes and seconds, e.g. 65 gives "1:05".
	/// </summary>
	public static string formatSeconds(long seconds) {
		return (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}
}
