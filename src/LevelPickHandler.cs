/*
 * On click, clears static menu references and loads the scene named levelName.
 */
using UnityEngine;

public class LevelPickHandler : MonoBehaviour {
	public string levelName;

	public void OnMouseDown() {
		MainMenuHandler.menuPart = null;
		PlayerMenuPart.playMenuObjects = null;
		Application.LoadLevel(levelName);
	}
}
