/*
 * Scene entry point: resets timeScale, installs the main menu as currentMenu, forwards each Update
 * to it and draws any options layer set in guiLayer.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public static MenuHandler currentMenu;
	public static GuiLayer guiLayer;
	public static AudioSource audioSource;

	void Awake () {
		Time.timeScale = 1;
		currentMenu = new MainMenuHandler();
		audioSource = GameObject.Find("background").GetComponent<AudioSource>();
	}

	void Update () {
		currentMenu.Update();
	}
	
	void OnGUI () {
		if (guiLayer != null)
			guiLayer.OnGUI();
	}
}
