/*
 * Fills the scene object "guiText" with the "credits" text resource and slides it up or down along
 * with the main menu's animation.
 */
using UnityEngine;

public class CreditsMenuPart : MenuPart {
    GameObject guiText;

    public CreditsMenuPart() {
        guiText = GameObject.Find("guiText");
    }
    
    /// <summary>
    /// The text moves a tenth of the step the menu buttons move.
    /// </summary>
    public void update(MenuHandler.MenuStatus status, float animationSpeed) {
        if (status == MenuHandler.MenuStatus.ANIMATION_UP) {
			guiText.transform.position += Vector3.up * animationSpeed / 10;
		}
		else if (status == MenuHandler.MenuStatus.ANIMATION_DOWN) {
			guiText.transform.position -= Vector3.up * animationSpeed / 10;
		}
    }

    public void show() {
        TextAsset textAsset = Resources.Load("credits") as TextAsset;
        // Font size scales with screen height: a 720-pixel screen gives 24.
        guiText.GetComponent<GUIText>().fontSize = Screen.height / 30;
        guiText.GetComponent<GUIText>().text = textAsset.text;
    }
}
