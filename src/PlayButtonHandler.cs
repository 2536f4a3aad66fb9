/*
 * Drives the player-selection screen. The four player sprites start hidden, and while the play
 * part is open each player toggles their own sprite with their Fire key. A click or Return records
 * the visible sprites in Options.activePlayers. With at least two players it switches to the level
 * objects; otherwise it shows the error message.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayButtonHandler : MonoBehaviour {
    List<GameObject> playerSprites;
    List<GameObject> playerTexts;
    GameObject errorMessage;
    /// <summary>
    /// Makes the first frame after the play part opens do nothing, so a key pressed in that frame
    /// is not acted on here.
    /// </summary>
    bool firstFrame = true;

    void Awake() {
        playerSprites = new List<GameObject>();
        playerTexts = new List<GameObject>();
        for (int i = 1; i <= 4; i++ ) {
            GameObject playerChooserSprite = GameObject.Find("Player" + i + "Sprite");
            playerChooserSprite.transform.FindChild("BackGlow").renderer.enabled = false;
            playerChooserSprite.renderer.enabled = false;
            playerSprites.Add(playerChooserSprite);
            playerTexts.Add(GameObject.Find("Player" + i));
        }
        errorMessage = GameObject.Find("errorMessage");
        errorMessage.renderer.enabled = false;
    }

    void Update() {
        if (MainMenuHandler.menuPart != null && MainMenuHandler.menuPart.GetType() == typeof(PlayerMenuPart)) {
            if (firstFrame) {
                firstFrame = false;
            } else {
                if (Input.GetKeyDown(KeyCode.Return)) {
                    OnMouseDown();
                } else {
                    for (int i = 1; i <= 4; i++ ) {
                        // Label is rebuilt every frame, so it shows the current Fire binding even
                        // after rebinding.
                        playerTexts[i - 1].GetComponent<TextMesh>().text = Options.playerNames[i - 1] + "<size=55>\nPress " + CustomInput.GetKeyCode("P" + i + "Fire") + "</size>";
                        if (CustomInput.GetButtonDown("P" + i + "Fire")) {
                            // Fire toggles the sprite, and the back glow follows its state.
                            bool value = !playerSprites[i - 1].renderer.enabled;
                            playerSprites[i - 1].renderer.enabled = value;
                            playerSprites[i - 1].transform.FindChild("BackGlow").renderer.enabled = value;
                            errorMessage.renderer.enabled = false;
                            Menu.audioSource.Play ();
                        }
                    }
                }
            }
        } else {
	        // Reset whenever the part is closed, so the skip applies each time it reopens.
	        firstFrame = true;
	    }
    }

    public void OnMouseDown() {
        Menu.audioSource.Play ();
        // Fresh array, so players whose sprite is hidden stay false.
        bool[] activePlayers = new bool[4];
        int playerCount = 0;
        for (int i = 0; i < 4; i++) {
            if (playerSprites[i].renderer.enabled) {
                activePlayers[i] = true;
                playerCount++;
            }
        }

        // Stored even when too few players are chosen.
        Options.activePlayers = activePlayers;
                
        // Example: two visible sprites give playerCount 2 and proceed; one gives the error.
        if (playerCount > 1)
        {
            errorMessage.renderer.enabled = false;
            
            PlayerMenuPart.levelMenuObjects.SetActive(true);
            PlayerMenuPart.playMenuObjects.SetActive(false);
        }
        else
            errorMessage.renderer.enabled = true;
    }

    public void OnMouseEnter() {
        Menu.audioSource.Play();
        GetComponent<TextMesh>().color = Color.white;
    }

    public void OnMouseExit() {
        GetComponent<TextMesh>().color = new Color(0.65f, 0.65f, 0.65f, 1);
    }
}
