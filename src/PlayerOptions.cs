using UnityEngine;

public class PlayerOptions : GuiLayer {
    GUISkin guiSkin;

    public PlayerOptions() {
        guiSkin = Resources.Load("MenuSkin") as GUISkin;
    }

    public void OnGUI()
    {
        GUI.skin = guiSkin;

        int widthCenter = Screen.width / 2;
        int heightCenter = Screen.height / 2;
        GUI.Box(new Rect(widthCenter - 150, heightCenter - 72, 300, 144), string.Empty);

        for (int i = 0; i < 4; i++)
        {
            GUI.Label(new Rect(widthCenter - 135, heightCenter - 64 + 35*i, 170, 20), "Player " + (i+1) + " name:");
            // Semicolons are removed because the settings file joins the names with them; colons are
            // trimmed from the ends. Spaces are kept, so a name of several words can be typed.
            Options.playerNames[i] = GUI.TextField(new Rect(widthCenter + 18, heightCenter - 64 + 35 * i, 120, 20), Options.playerNames[i]).Replace(";", string.Empty).Trim(new char[] { ':' });
        }
    }

    public void Save() {
        Options.Save();
    }
}
