/*
 * Play part of the main menu. It holds the scene groups "playMenuObjects" and "levelMenuObjects",
 * shows the player group first and slides both at the full animation step. The groups are static
 * so that PlayButtonHandler can switch between them.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerMenuPart : MenuPart {
    public static GameObject playMenuObjects = GameObject.Find("playMenuObjects");
    public static GameObject levelMenuObjects = GameObject.Find("levelMenuObjects");
    List<GameObject> objects;

    public PlayerMenuPart() {
        objects = new List<GameObject>();

        // LevelPickHandler nulls playMenuObjects before loading a level, so both groups are looked
        // up again here.
        if (playMenuObjects == null) {
            playMenuObjects = GameObject.Find("playMenuObjects");
            levelMenuObjects = GameObject.Find("levelMenuObjects");
        }
        
        objects.Add(playMenuObjects);
        objects.Add(levelMenuObjects);
    }
    
    public void show() {
        levelMenuObjects.SetActive(false);
        playMenuObjects.SetActive(true);
    }
    
    public void update(MenuHandler.MenuStatus status, float animationSpeed) {
       foreach (GameObject obj in objects) {
            if (status == MenuHandler.MenuStatus.ANIMATION_UP) {
                obj.transform.position += Vector3.up * animationSpeed;
            } else if (status == MenuHandler.MenuStatus.ANIMATION_DOWN) {
                obj.transform.position -= Vector3.up * animationSpeed;
            }
        }
    }
}
