using UnityEngine;

public class InGameMenu : MonoBehaviour {
	private GuiLayer guiLayer;
    private bool isShown = false;
    private GUISkin guiSkin;

    private void Awake() {
        guiSkin = Resources.Load("MenuSkin") as GUISkin;
    }

	/// <summary>
	/// Escape steps back one level: it first saves and closes an open options layer, then hides the
	/// menu and resumes time. Opening the menu pauses the game with timeScale 0.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (isShown == false) {
				isShown = true;
				Time.timeScale = 0;
			}
            else {
			    if (guiLayer != null) {
			    	guiLayer.Save();
			    	guiLayer = null;
			    }
			    else {
			    	isShown = false;
			    	Time.timeScale = 1;
			    }
            }
		}
	}
	
	private void OnGUI () {
		if (guiLayer != null) guiLayer.OnGUI();
		else if (isShown) {
            
            GUI.skin = guiSkin;

			int widthCenter = Screen.width / 2;
			int heightCenter = Screen.height / 2;

			GUI.Box(new Rect(widthCenter - 68, heightCenter - 104, 136, 248), string.Empty);
			
			// Like Escape, this button hides the menu and resumes time.
			if (GUI.Button(new Rect(widthCenter - 60, heightCenter - 95, 120, 30), "Return to game")) {
				isShown = false;
				Time.timeScale = 1;
			}
            if (GUI.Button(new Rect(widthCenter - 60, heightCenter - 55, 120, 30), "Audio options"))
				guiLayer = new AudioOptions();
			if (GUI.Button(new Rect(widthCenter - 60, heightCenter - 15, 120, 30), "Graphics options"))
				guiLayer = new GraphicsOptions();
			if (GUI.Button(new Rect(widthCenter - 60, heightCenter + 25, 120, 30), "Controls options"))
				guiLayer = new ControlsOptions();
			if (GUI.Button(new Rect(widthCenter - 60, heightCenter + 65, 120, 30), "Player options"))
				guiLayer = new PlayerOptions();
			if (GUI.Button(new Rect(widthCenter - 60, heightCenter + 105, 120, 30), "Exit game")){
				// Time must be running again before the statistics scene loads, because timeScale
				// persists between scenes.
				Time.timeScale = 1;
				Application.LoadLevel ("game_statistics");
			}
				
		}
	}
}
