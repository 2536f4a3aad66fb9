/*
 * Draws a key-binding grid of four player rows by seven actions. Each cell is a button showing the
 * key bound to an input name built as "P" + player number + action. Clicking a cell stores that
 * name in selectedButton, and the cell then reads "(PICK)". On each later OnGUI call, the next key
 * from CustomInput.FetchKey is bound to that name and the pick is cleared, unless the key is None,
 * Return or Escape. Save persists the bindings through CustomInput.
 */
using UnityEngine;

public class ControlsOptions : GuiLayer {
	GUISkin guiSkin;
	/// <summary>
	/// Input name waiting for a new key, or null when no rebinding is in progress.
	/// </summary>
	string selectedButton;

	public ControlsOptions() {
		guiSkin = Resources.Load("MenuSkin") as GUISkin;
	}

	public void OnGUI() {
        GUI.skin = guiSkin;

		int widthCenter = Screen.width / 2;
		int heightCenter = Screen.height / 2;
		GUI.Box(new Rect(widthCenter - 370, heightCenter - 110, 755, 240), string.Empty);

		// Row labels read indices 0 to 3 of Options.playerNames, so that array must hold at least
		// four names.
		GUI.Label(new Rect(widthCenter - 355, heightCenter - 60, 100, 25), Options.playerNames[0]);
		GUI.Label(new Rect(widthCenter - 355, heightCenter - 10, 100, 25), Options.playerNames[1]);
		GUI.Label(new Rect(widthCenter - 355, heightCenter + 40, 100, 25), Options.playerNames[2]);
		GUI.Label(new Rect(widthCenter - 355, heightCenter + 90, 100, 25), Options.playerNames[3]);
		
		GUI.Label(new Rect(widthCenter - 225, heightCenter - 100, 100, 25), "Right");
		GUI.Label(new Rect(widthCenter - 140, heightCenter - 100, 100, 25), "Left");
		GUI.Label(new Rect(widthCenter - 40, heightCenter - 100, 100, 25), "Up");
		GUI.Label(new Rect(widthCenter + 40, heightCenter - 100, 100, 25), "Down");
		GUI.Label(new Rect(widthCenter + 130, heightCenter - 100, 100, 25), "Jump");
		GUI.Label(new Rect(widthCenter + 225, heightCenter - 100, 100, 25), "Fire");
		GUI.Label(new Rect(widthCenter + 310, heightCenter - 100, 100, 25), "Drop");

		// Row i sits 50 pixels below row i-1. For i = 1 the buttons start at heightCenter - 62,
		// level with the first name label at heightCenter - 60.
		for (int i = 1; i <= 4; i++) {
			if (GUI.Button(new Rect(widthCenter - 250, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Horizontal+").ToString()))
				selectedButton = "P" + i + "Horizontal+";
			if (GUI.Button(new Rect(widthCenter - 160, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Horizontal-").ToString()))
				selectedButton = "P" + i + "Horizontal-";
			if (GUI.Button(new Rect(widthCenter - 70, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Vertical+").ToString()))
				selectedButton = "P" + i + "Vertical+";
			if (GUI.Button(new Rect(widthCenter + 20, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Vertical-").ToString()))
				selectedButton = "P" + i + "Vertical-";
			if (GUI.Button(new Rect(widthCenter + 110, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Jump").ToString()))
				selectedButton = "P" + i + "Jump";
			if (GUI.Button(new Rect(widthCenter + 200, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Fire").ToString()))
				selectedButton = "P" + i + "Fire";
			if (GUI.Button(new Rect(widthCenter + 290, heightCenter - 112 + 50 * i, 80, 29), getKeyCode("P" + i + "Drop").ToString()))
				selectedButton = "P" + i + "Drop";
		}
		
		// Return and Escape are refused as bindings, so the pick stays open until some other key
		// arrives.
		if (selectedButton != null) {
			KeyCode key = CustomInput.FetchKey();
			if (key != KeyCode.None && key != KeyCode.Return && key != KeyCode.Escape) {
				CustomInput.SetKeyCode(selectedButton, key);
				selectedButton = null;
			}
		}
	}

	public void Save() {
		CustomInput.Save();
	}

	/// <summary>
	/// Returns "(PICK)" for the cell being rebound, otherwise the bound key's name.
	/// </summary>
	private string getKeyCode(string name)
	{
		if (name == selectedButton)
			return "(PICK)";

		return CustomInput.GetKeyCode(name).ToString();
    }
}
