/*
 * Contract for a menu piece that can be shown and updated with a menu status and an animation
 * speed.
 */
using UnityEngine;

public interface MenuPart  {
	void show();
	void update(MenuHandler.MenuStatus status, float animationSpeed);
}
