/*
 * These tests play whole games through the host's text commands and check the game's statics, the
 * loaded scene and the controls drawn. A wait of 10 frames adds 0.2 s to the game time in the
 * pause test, so each frame is 0.02 s and 50 frames make a second. Engine.controls entries read
 * "number kind text", and a click sends that number back with a gui command for the next frame.
 * The tests share static state and run one at a time, so a test that changes a static Game does
 * not reset, such as the audio volume, restores it itself.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	static bool Shows(string control) { return Engine.controls.Exists(c => c.EndsWith(control)); }

	static void Click(string button) {
		// Takes the first button whose text matches and sends its number; a missing button makes
		// Find return null and the Split throw.
		Game.Run("gui " + Engine.controls.Find(c => c.EndsWith("Button " + button)).Split(' ')[0]);
	}

	static int Enemies() { return Engine.objects.FindAll(o => o.name == "Enemy(Clone)").Count; }

	/// <summary>Plays a level for players 1 and 2 in the data folder (a new one when null), waits the
	/// frames, then player 1 kills player 2 five times, each once respawned (4 s) and started.</summary>
	static string EndGame(string data, int frames) {
		// Game.StartLevel makes a new data folder, so the folder is switched only afterwards to
		// keep earlier highscores.
		Game.StartLevel(1, 2);
		if (data != null) Application.persistentDataPath = data;
		Game.Run("wait " + frames);
		for (int i = 0; i < 5; i++) {
			// A wait of 202 frames is 4.04 s, just past the respawn.
			Game.Player(2).HealthDelta(-200, 1);
			Game.Run("wait 202");
		}
		return Application.persistentDataPath;
	}

	[Fact]
	public void DeathCountsThrowsTheWeaponAndRespawnsFarthestWithLives() {
		Game.StartLevel(1, 2);
		Game.Player(1).transform.position = new Vector3(150, 0, 0);
		Pistol pistol = new Pistol(null);
		pistol.PickedUpBy(Game.Player(2));
		foreach (string lives in new[] { "", "3 remaining lives", "2 remaining lives", "1 remaining life" }) {
			Game.Run("wait 1"); // a player spawned in a frame starts in the next
			Game.Player(2).Hurt(200, 1);
			Game.Run("wait 199");
			Assert.Null(Game.Player(2));
			Game.Run("wait 1");
			PlayerController player = Game.Player(2);
			Assert.NotNull(player);
			Assert.Equal(-75, player.transform.position.x);
			Assert.Equal(lives, player.infoText.GetComponent<TextMesh>().text);
		}
		// Only the four deaths inside the loop are counted, and the pistol player 2 held is left
		// in the scene as a pickup.
		Assert.Equal(4, GameStatistics.deaths[1]);
		Assert.Equal(4, GameStatistics.kills[0]);
		Assert.Contains(Object.FindObjectsOfType(typeof(PickupScript)), p => ((PickupScript)p).item == pistol);
	}

	[Fact]
	public void GameEndShowsStatisticsAndKeepsHighscores() {
		string data = EndGame(null, 0);
		// The fifth death ends the game: the expected 0:16 is four 202-frame waits, 808 × 0.02 s =
		// 16.16 s.
		Assert.Equal("game_statistics", Engine.loadedScene);
		string[] names = Options.playerNames;
		Assert.Equal("Game finished\n\nTotal time  0:16\n\n" + names[0] + ":       5 kills       0 deaths\n"
			+ names[1] + ":       0 kills       5 deaths\n", Game.Text("statistics"));
		// Escape leads back to the main menu, and from its first entry two steps down lead to the
		// highscores, which are shown after 45 frames.
		Game.Run("press Escape", "press DownArrow", "press DownArrow", "press Return", "wait 45");
		// Each highscore carries the date it was set, so the expected text is built from today's
		// date as dd.MM.yyyy.
		string on = " on " + System.DateTime.Today.ToString("dd.MM.yyyy") + "\n";
		Assert.Equal("<b>Highscores</b>\n\nLongest game:  0:16" + on + "Shortest game:  0:16" + on
			+ "Most deaths in one game:  5x" + on, Game.Find("guiText").GetComponent<GUIText>().text);
		// This second game in the same folder lasts 100 + 808 frames, 18.16 s, so only the longest
		// game changes, while 16 s and 5 deaths stay.
		EndGame(data, 100);
		var highscores = Highscores.loadHighscores();
		Assert.Equal("18", highscores[Highscores.GAME_LONGEST].data);
		Assert.Equal("16", highscores[Highscores.GAME_SHORTEST].data);
		Assert.Equal("5", highscores[Highscores.MOST_DEATHS].data);
	}

	[Fact]
	public void StatisticsSaySingularAtOneAndEscapeGoesToTheMenu() {
		// Only players 1 and 3 are active, so only names[0] and names[2] are listed, and a count
		// of exactly 1 takes the singular.
		Options.activePlayers = new[] { true, false, true, false };
		GameStatistics.kills = new[] { 1, 3, 2, 0 };
		GameStatistics.deaths = new[] { 2, 3, 1, 0 };
		Game.Start("game_statistics");
		string[] names = Options.playerNames;
		Assert.EndsWith(names[0] + ":       1 kill       2 deaths\n" + names[2] + ":       2 kills       1 death\n",
			Game.Text("statistics"));
		Game.Run("press Escape");
		Assert.Equal("main_menu", Engine.loadedScene);
	}

	[Fact]
	public void EscapePausesAndTheMenuResumesOrExits() {
		Game.StartLevel(1, 2);
		Game.Run("press Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("Button Return to game"));
		Game.Run("press Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("Button Return to game"));
		Game.Run("press Escape");
		Click("Return to game");
		float time = GameStatistics.time;
		Game.Run("wait 10");
		Assert.Equal(1, Time.timeScale);
		// The game time runs again after Return to game, by 10 × 0.02 s.
		Assert.Equal(time + 0.2f, GameStatistics.time, 3);
		Game.Run("press Escape");
		Assert.Equal(0, Time.timeScale);
		try {
			Click("Audio options");
			// Control 2 of the audio page gets 0.5, and Escape leaves the page, writing the
			// settings file; the finally block resets the static volume for later tests.
			Game.Run("gui 2 0.5", "press Escape");
			Assert.Contains("volume_audio:0.5\n", Game.Saved("settings"));
		} finally {
			Options.volumeAudio = AudioListener.volume = 1;
		}
		Click("Exit game");
		Assert.Equal("game_statistics", Engine.loadedScene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EnemiesComeFromTwoSecondsOnOnePerSecond() {
		Game.StartLevel(1, 2);
		Game.Run("wait 99");
		Assert.Equal(0, Enemies());
		Game.Run("wait 1");
		Assert.Equal(1, Enemies());
		Game.Run("wait 49");
		Assert.Equal(1, Enemies());
		Game.Run("wait 1");
		Assert.Equal(2, Enemies());
		Game.Run("wait 50");
		Assert.Equal(3, Enemies());
	}

	[Fact]
	public void FpsLabelShowsQualityAndRateAfterHalfASecond() {
		Game.StartLevel(1, 2);
		// Game.StartLevel has already run one frame, so the rate first shows at the 25th frame,
		// half a second in.
		Game.Run("wait 23");
		Assert.True(Shows("Label "));
		Game.Run("wait 1");
		Assert.True(Shows("Label Fantastic 50.00 FPS"));
		// Paused frames add no rate but still count.
		Game.Run("press Escape", "wait 3", "press Escape", "wait 25");
		// The rate after the pause is not a fixed number, so only its form is checked.
		Assert.Matches("Label Fantastic [0-9]+\\.[0-9]{2} FPS$", Engine.controls.Find(c => c.Contains("FPS")));
	}
}
