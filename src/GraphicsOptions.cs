/*
 * Immediate-mode panel for picking one of Options.RESOLUTIONS and toggling fullscreen. It writes
 * the choices straight into Options' static fields, and Save writes them to the settings file.
 */
using UnityEngine;

public class GraphicsOptions : GuiLayer {
    GUISkin guiSkin;

    public GraphicsOptions() {
        guiSkin = Resources.Load("MenuSkin") as GUISkin;
    }

	public void OnGUI() {
        GUI.skin = guiSkin;

		int widthCenter = Screen.width / 2;
		int heightCenter = Screen.height / 2;
		GUI.Box(new Rect(widthCenter - 200, heightCenter - 70, 400, 140), string.Empty);
        
        GUI.Label(new Rect(widthCenter - 190, heightCenter - 38, 125, 25), "Resolution:");
        Options.resolution = GUI.SelectionGrid(new Rect(widthCenter - 70, heightCenter - 58, 255, 60), Options.resolution, Options.RESOLUTIONS, 3);
        
        GUI.Label(new Rect(widthCenter - 190, heightCenter + 30, 125, 25), "Fullscreen:");
        Options.isFullScreen = GUI.Toggle(new Rect(widthCenter - 70, heightCenter + 30, 20, 20), Options.isFullScreen, string.Empty);

		// GUI.changed is set by any control edit in this pass, so the screen is resized only after
		// a change. The chosen string is split at 'x', e.g. "1280x720" gives width 1280 and height
		// 720.
		if (GUI.changed) {
            string[] resolutionStr = Options.RESOLUTIONS[Options.resolution].Split('x');
			Screen.SetResolution(int.Parse(resolutionStr[0]), int.Parse(resolutionStr[1]), Options.isFullScreen);
        }
    }

    public void Save() {
        Options.Save();
    }
}
