using UnityEngine;

/// <summary>
/// The running game's clock, kills, deaths and lives. A new game starts when the level wakes; the
/// clock follows scaled time, so a pause stops it.
/// </summary>
public class GameStatistics : MonoBehaviour {
	public const int LIVES = 5;

	public static float time;
	public static int[] kills = new int[4];
	public static int[] deaths = new int[4];

	void Awake() {
		time = 0;
		kills = new int[4];
		deaths = new int[4];
	}

	void Update() {
		time += Time.deltaTime;
	}

	/// <summary>
	/// Players are numbered from 1; shooter 0 means nobody, when health ran out by itself. A player
	/// with no lives left ends the game: its records go to the highscores and the statistics show.
	/// </summary>
	public static void addKill(int shooter, int victim) {
		deaths[victim - 1]++;
		if (shooter != 0 && shooter != victim)
			kills[shooter - 1]++;

		if (getRemainingLivesForPlayer(victim - 1) <= 0) {
			int mostDeaths = 0;
			foreach (int d in deaths) {
				if (d > mostDeaths)
					mostDeaths = d;
			}
			Highscores.saveGame((long)time, mostDeaths);
			Application.LoadLevel("game_statistics");
		}
	}

	public static int getRemainingLivesForPlayer(int index) {
		return LIVES - deaths[index];
	}
}
