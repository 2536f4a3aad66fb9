/*
 * Base for keyboard menus. While idle, Update reads the arrow, Enter and Escape keys; otherwise it
 * runs the subclass's animation step. Subclasses fill menuItems and decide through isMenuShown
 * when the selection can move or be confirmed.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class MenuHandler : Component {
    
    public enum MenuStatus {
		IDLE,
		ANIMATION_UP,
		ANIMATION_DOWN
	}
	
	protected MenuStatus menuStatus;
	protected List<GameObject> menuItems;
	public int selectedIndex = 0;
	protected GameObject buttonBack;
	/// <summary>
	/// Shared by all handlers; subclasses multiply it by frame time.
	/// </summary>
	protected static float animationSpeed = 0.25f;

	public MenuHandler() {
        buttonBack = GameObject.Find("buttonBack");
    }

    public void Update() {
		if (menuStatus == MenuStatus.IDLE)
			processKeys();
		else
			update();
	}

	public void setItemColors() {
		if (!isMenuShown())
			return;
		
		foreach (GameObject item in menuItems) {
			// Every item is dimmed to grey first, then the selected one is set white.
			item.GetComponent<TextMesh>().color = new Color(0.65f, 0.65f, 0.65f, 1);
		}
		
		menuItems[selectedIndex].GetComponent<TextMesh>().color = Color.white;
	}
	
	/// <summary>
	/// The arrows move the selection only while the menu is shown, so it stays the highlighted item.
	/// </summary>
	protected void processKeys() {
		if (isMenuShown() && Input.GetKeyDown(KeyCode.DownArrow)) {
			Menu.audioSource.Play();
			// Down wraps from the last item to index 0; Up wraps from 0 to the last item.
			selectedIndex++;
			if (selectedIndex >= menuItems.Count) {
				selectedIndex = 0;
			}
			setItemColors();
		} else if (isMenuShown() && Input.GetKeyDown(KeyCode.UpArrow)) {
			Menu.audioSource.Play();
			selectedIndex--;
			if (selectedIndex < 0) {
				selectedIndex = menuItems.Count - 1;
			}
			setItemColors();
		} else if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return)) {
			confirm();
        } else if (Input.GetKeyDown(KeyCode.Escape)) {
			Menu.audioSource.Play();
			back();
        }
	}

	public abstract void back();
	protected abstract void update();
	public abstract void confirm();
	public abstract bool isMenuShown();
}
