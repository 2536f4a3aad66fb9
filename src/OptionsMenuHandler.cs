/*
 * Options submenu that is both a MenuHandler and a MenuPart. The main menu shows it, slides its
 * four buttons, then makes it currentMenu. Confirming a button opens the matching panel in
 * Menu.guiLayer. Escape saves and closes that panel, or, with none open, hands control back to the
 * main menu and starts its slide down.
 */
using System.Collections.Generic;
using UnityEngine;

public class OptionsMenuHandler : MenuHandler, MenuPart {
    MainMenuHandler mainMenuHandler;

    public OptionsMenuHandler(MainMenuHandler mainMenuHandler) {
        this.mainMenuHandler = mainMenuHandler;
        menuItems = new List<GameObject>();
        menuItems.Add(GameObject.Find("buttonAudio"));
        menuItems.Add(GameObject.Find("buttonGraphics"));
        menuItems.Add(GameObject.Find("buttonControls"));
        menuItems.Add(GameObject.Find("buttonPlayer"));
    }

    public override void confirm() {
		if (!isMenuShown())
			return;

		GameObject item = menuItems[selectedIndex];
		if (item.name == "buttonAudio")
			Menu.guiLayer = new AudioOptions();
		else if (item.name == "buttonGraphics")
			Menu.guiLayer = new GraphicsOptions();
		else if (item.name == "buttonControls")
			Menu.guiLayer = new ControlsOptions();
        else if (item.name == "buttonPlayer")
			Menu.guiLayer = new PlayerOptions();
	}

    /// <summary>
    /// Nothing to prepare; the buttons already exist in the scene.
    /// </summary>
    public void show() {
    }

    /// <summary>
    /// Stays idle, so its own Update only processes keys; motion comes from the main menu calling
    /// the two-argument update.
    /// </summary>
    protected override void update() {
    }

    public override void back() {
        if (Menu.guiLayer != null)
        {
            Menu.guiLayer.Save();
            Menu.guiLayer = null;
        }
        else
        {
            // currentMenu must be restored before the slide starts, so that the main menu's Update
            // runs the animation.
            Menu.currentMenu = mainMenuHandler;
            mainMenuHandler.back();
        }
    }

    public void update(MenuStatus status, float animationSpeed) {
        if (status == MenuStatus.ANIMATION_UP) {
            foreach (GameObject item in menuItems) {
				item.transform.position += Vector3.up * animationSpeed;
			}
        }
        else if (status == MenuStatus.ANIMATION_DOWN) {
			foreach (GameObject item in menuItems)
				item.transform.position -= Vector3.up * animationSpeed;
		}
    }

    public override bool isMenuShown() {
        // Blocks arrow navigation and confirm while a panel is open.
        return menuStatus == MenuStatus.IDLE && Menu.guiLayer == null;
    }
}
