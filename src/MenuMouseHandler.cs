/*
 * Hovering selects and highlights the item with this index on Menu.currentMenu, playing the menu
 * sound only while the menu is shown. Clicking confirms that item.
 */
using UnityEngine;
 
public class MenuMouseHandler : MonoBehaviour {
	public int index;

	public void OnMouseDown() {
		Menu.currentMenu.selectedIndex = index;
		Menu.currentMenu.confirm();
	}

	public void OnMouseEnter() {
		if (Menu.currentMenu.isMenuShown()) {
			Menu.audioSource.Play ();
		}
		Menu.currentMenu.selectedIndex = index;
		Menu.currentMenu.setItemColors();
	}
}
