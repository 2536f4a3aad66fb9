using UnityEngine;

public class AudioOptions : GuiLayer {
    GUISkin guiSkin;

    public AudioOptions() {
        guiSkin = Resources.Load("MenuSkin") as GUISkin;
    }

	public void OnGUI() {
        GUI.skin = guiSkin;

		int widthCenter = Screen.width / 2;
		int heightCenter = Screen.height / 2;
		GUI.Box(new Rect(widthCenter - 200, heightCenter - 60, 400, 120), string.Empty);

        GUI.Label(new Rect(widthCenter - 190, heightCenter - 45, 125, 25), "Audio:");
        Options.volumeAudio = GUI.HorizontalSlider(new Rect(widthCenter - 60, heightCenter - 40, 240, 20), Options.volumeAudio, 0, 1);

        GUI.Label(new Rect(widthCenter - 190, heightCenter - 10, 125, 25), "Music:");
        Options.volumeMusic = GUI.HorizontalSlider(new Rect(widthCenter - 60, heightCenter - 5, 240, 20), Options.volumeMusic, 0, 1);

        GUI.Label(new Rect(widthCenter - 190, heightCenter + 25, 125, 25), "Game:");
        Options.volumeGame = GUI.HorizontalSlider(new Rect(widthCenter - 60, heightCenter + 30, 240, 20), Options.volumeGame, 0, 1);

		// The listener follows the audio volume at once, as Options applies it at load.
		if (GUI.changed)
			AudioListener.volume = Options.volumeAudio;
    }

    public void Save() {
        Options.Save();
    }
}
