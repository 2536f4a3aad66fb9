/*
 * Drives the main menu and its submenus with scripted input through Game.Run, such as key presses,
 * clicks, hovers, GUI steps and frame waits, then asserts on scene objects, engine flags, static
 * options and saved files. Each test begins with Game.Start. Several tests change static state
 * such as Options, Engine.quit or AudioListener.volume and reset it in finally blocks, so later
 * tests see the values those blocks write.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Kept in arrow order: UpArrow from the first item wraps to buttonExit, and DownArrow from
	/// buttonExit wraps to buttonPlay.
	/// </summary>
	static readonly string[] items = { "buttonPlay", "buttonOptions", "buttonHighscores", "buttonCredits", "buttonExit" };

	/// <summary>The given main menu item is white, the others grey.</summary>
	static void Selected(string item) {
		// Checks every item by exact colour, so exactly one item may be highlighted.
		foreach (string name in items)
			Assert.Equal(name == item ? new Color(1, 1, 1, 1) : new Color(0.65f, 0.65f, 0.65f, 1), Game.Find(name).GetComponent<TextMesh>().color);
	}

	[Fact]
	public void CreditsShowAndEscapeSlidesBack() {
		Game.Start();
		// Three DownArrow presses go Play→Options→Highscores→Credits, and wait 45 lets the slide
		// finish before positions are read.
		Game.Run("press DownArrow", "press DownArrow", "press DownArrow", "press Return", "wait 45");
		Assert.Contains("Credits", Game.Find("guiText").GetComponent<GUIText>().text);
		// The last argument is decimal precision: y must round to -4.00 when shown and -14.00 once
		// hidden.
		Assert.Equal(-4, Game.Find("buttonBack").transform.position.y, 2);
		Game.Run("press Escape", "wait 45");
		Assert.Equal(-14, Game.Find("buttonBack").transform.position.y, 2);
	}

	[Fact]
	public void ArrowsWrapHoverSelectsAndExitQuits() {
		try {
			Game.Start();
			Game.Run("press UpArrow");
			Selected("buttonExit");
			Game.Run("press DownArrow");
			Selected("buttonPlay");
			Game.Run("press DownArrow");
			Selected("buttonOptions");
			Game.Run("enter buttonCredits");
			Selected("buttonCredits");
			// From Credits, one DownArrow selects Exit, and Return on it sets the quit flag.
			Game.Run("press DownArrow", "press Return");
			Assert.True(Engine.quit);
			// Cleared so the click path below is checked on its own.
			Engine.quit = false;
			Game.Run("click buttonExit");
			Assert.True(Engine.quit);
			Engine.quit = false;
			// An arrow pressed while a submenu is shown must not move the hidden selection.
			Game.Run("enter buttonCredits", "press Return", "wait 45", "press DownArrow", "press Escape", "wait 45", "press UpArrow");
			// Hover left Credits selected, so UpArrow gives Highscores. If the DownArrow had
			// counted, the selection would be Exit, and UpArrow would then give Credits.
			Selected("buttonHighscores");
		} finally {
			Engine.quit = false;
		}
	}

	[Fact]
	public void HighscoresWithoutFileShowOnlyHeading() {
		Game.Start();
		Game.Run("click buttonHighscores", "wait 45");
		Assert.Equal("<b>Highscores</b>\n\n", Game.Find("guiText").GetComponent<GUIText>().text);
	}

	[Fact]
	public void GraphicsAndPlayerNameApplySaveAndLoad() {
		try {
			Game.Start();
			// DownArrow then Return opens the graphics entry, and gui 2 3 picks resolution 3,
			// which the asserts expect as 1440×900.
			Game.Run("click buttonOptions", "wait 45", "press DownArrow", "press Return", "gui 2 3");
			Assert.Equal(1440, Screen.width);
			Assert.Equal(900, Screen.height);
			Game.Run("gui 4");
			Assert.False(Screen.fullScreen);
			// The typed name "A:nn;:" is kept as "A:nn", as the next assert requires.
			Game.Run("press Escape", "click buttonPlayer", "gui 2 A:nn;:");
			Assert.Equal("A:nn", Options.playerNames[0]);
			Game.Run("press Escape");
			// Overwritten in memory so the asserts after Load prove the values come from saved
			// data.
			Options.playerNames[0] = "Bob";
			Options.resolution = 0;
			Options.isFullScreen = true;
			Options.Load();
			Assert.Equal(new[] { "A:nn", "Player 2", "Player 3", "Player 4" }, Options.playerNames);
			Assert.Equal(3, Options.resolution);
			Assert.False(Options.isFullScreen);
		} finally {
			Options.playerNames = new[] { "Player 1", "Player 2", "Player 3", "Player 4" };
			Options.resolution = 1;
			Options.isFullScreen = true;
			Screen.SetResolution(1280, 720, true);
		}
	}

	[Fact]
	public void AudioVolumeIsSavedAndLoaded() {
		try {
			Game.Start();
			// DownArrow and Return open Options, then Return opens the audio entry, and gui 2 0.25
			// sets the volume.
			Game.Run("press DownArrow", "press Return", "wait 45", "press Return", "gui 2 0.25");
			Assert.Equal(0.25f, AudioListener.volume);
			Game.Run("press Escape");
			Assert.Contains("volume_audio:0.25\n", Game.Saved("settings"));
			Options.volumeAudio = AudioListener.volume = 1;
			Options.Load();
			Assert.Equal(0.25f, Options.volumeAudio);
			Assert.Equal(0.25f, AudioListener.volume);
		} finally {
			Options.volumeAudio = Options.volumeMusic = Options.volumeGame = AudioListener.volume = 1;
		}
	}

	[Fact]
	public void ControlsRebindRefuseReturnSaveAndDriveAxis() {
		Game.Start();
		// Control 17 is player 1's Fire button (X).
		Game.Run("click buttonOptions", "wait 45", "click buttonControls", "gui 17", "press Return");
		Assert.Contains("17 Button (PICK)", Engine.controls);
		Assert.Equal(KeyCode.X, CustomInput.GetKeyCode("P1Fire"));
		// While control 17 is in pick mode, the next key pressed becomes its binding.
		Game.Run("press H");
		Assert.Equal(KeyCode.H, CustomInput.GetKeyCode("P1Fire"));
		Game.Run("press Escape");
		Assert.Empty(Engine.controls);
		Assert.Contains("P1Fire:H\n", Game.Saved("controls"));
		CustomInput.Load();
		Assert.Equal(KeyCode.H, CustomInput.GetKeyCode("P1Fire"));
		try {
			Game.Run("hold D");
			Assert.Equal(1, CustomInput.GetAxis("P1Horizontal"));
			// With D and A both held, the axis cancels to 0, and releasing D leaves A alone,
			// giving -1.
			Game.Run("hold A");
			Assert.Equal(0, CustomInput.GetAxis("P1Horizontal"));
			Game.Run("release D");
			Assert.Equal(-1, CustomInput.GetAxis("P1Horizontal"));
		} finally {
			Game.Run("release D", "release A");
		}
	}

	[Fact]
	public void JoinedPlayersChooseLevelAndSpawnInColour() {
		try {
			Game.Start();
			Game.Run("press Return", "wait 45", "press X", "press Return");
			// After only X joins, Return shows the error instead of continuing.
			Assert.True(Game.Find("errorMessage").renderer.enabled);
			Game.Run("press O", "press RightShift", "press RightShift");
			Assert.False(Game.Find("errorMessage").renderer.enabled);
			Assert.False(Game.Find("Player3Sprite").renderer.enabled);
			Game.Run("press Return");
			Assert.False(PlayerMenuPart.playMenuObjects.activeInHierarchy);
			Assert.True(Game.Find("levelMenuObjects").activeInHierarchy);
			Game.Run("click buttonLevel1", "wait 1");
			Assert.Equal("level_1", Engine.loadedScene);
			// Player 1 spawns red and player 2 green, and players 3 and 4 do not spawn.
			Assert.Equal(Color.red, Game.Player(1).BackGlow.GetComponent<SpriteRenderer>().color);
			Assert.Equal(Color.green, Game.Player(2).BackGlow.GetComponent<SpriteRenderer>().color);
			Assert.Null(Game.Player(3));
			Assert.Null(Game.Player(4));
		} finally {
			Options.activePlayers = new[] { true, true, true, true };
		}
	}
}
