/*
 * Top-level menu: five scene buttons, each opening a submenu part (play, options, credits,
 * highscores) or quitting. Opening a part calls its show and starts ANIMATION_UP, during which
 * update slides the buttons, buttonBack and the part upward. Once buttonBack reaches y = -4 the
 * menu goes idle, and a part that is itself a MenuHandler becomes Menu.currentMenu. back starts
 * the reverse slide, which ends at y = -14 and drops the part.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuHandler : MenuHandler {
    /// <summary>
    /// Static, so other scripts can test and clear the open part.
    /// </summary>
    public static MenuPart menuPart;

    public MainMenuHandler() {
        menuItems = new List<GameObject>();
        menuItems.Add(GameObject.Find("buttonPlay"));
        menuItems.Add(GameObject.Find("buttonOptions"));
        menuItems.Add(GameObject.Find("buttonHighscores"));
        menuItems.Add(GameObject.Find("buttonCredits"));
        menuItems.Add(GameObject.Find("buttonExit"));
    }
    
    public override void confirm() {
		// Ignores confirm while animating or while a part is open.
		if (!isMenuShown())
			return;

		GameObject item = menuItems[selectedIndex];
		if (item.name == "buttonPlay") {
			menuPart = new PlayerMenuPart();
            menuPart.show();
        	menuStatus = MenuStatus.ANIMATION_UP;
		} else if (item.name == "buttonExit") {
			Application.Quit();
		} else if (item.name == "buttonOptions") {
			menuPart = new OptionsMenuHandler(this);
		    menuPart.show();
			menuStatus = MenuStatus.ANIMATION_UP;
		} else if (item.name == "buttonCredits") {
			menuPart = new CreditsMenuPart();
            menuPart.show();
			menuStatus = MenuStatus.ANIMATION_UP;
		} else if (item.name == "buttonHighscores") {
            menuPart = new HighscoresMenuPart();
            menuPart.show();
			menuStatus = MenuStatus.ANIMATION_UP;
		}
	}
	
	protected override void update() {
		// Step scales with frame time: at speed 0.25 and 0.02 seconds the step is 0.25 units.
		float moveSpeed = animationSpeed * Time.deltaTime * 50;
		
		// Only reached while not idle, which in this class happens only after a part was set.
		menuPart.update(menuStatus, moveSpeed);

		if (menuStatus == MenuStatus.ANIMATION_UP) {
			foreach (GameObject item in menuItems) {
				item.transform.position += Vector3.up * moveSpeed;
			}
			
			buttonBack.transform.position += Vector3.up * moveSpeed;
			
			if (buttonBack.transform.position.y >= -4) {
				menuStatus = MenuStatus.IDLE;
                if (menuPart is MenuHandler)
                    Menu.currentMenu = (MenuHandler)menuPart;
            }
		} else if (menuStatus == MenuStatus.ANIMATION_DOWN) {
			foreach (GameObject item in menuItems)
				item.transform.position -= Vector3.up * moveSpeed;
			
			buttonBack.transform.position -= Vector3.up * moveSpeed;

			if (buttonBack.transform.position.y <= -14) {
                menuStatus = MenuStatus.IDLE;
                menuPart = null;
            }
		}
    }
    
    public override void back() {
		if (menuPart != null) {
            menuStatus = MenuStatus.ANIMATION_DOWN;
        }
    }

    public override bool isMenuShown() {
        // The top menu counts as shown only when idle with no part open.
        return menuStatus == MenuStatus.IDLE && menuPart == null;
    }
}
