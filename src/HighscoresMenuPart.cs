/*
 * Builds a highscores text from Highscores.loadHighscores and shows it in the scene object
 * "guiText". The text slides with the main menu animation the same way the credits do. Each of the
 * three records appears only if its key is present in the loaded collection.
 */
using System.Text;
using UnityEngine;

public class HighscoresMenuPart : MenuPart {
    GameObject guiText;

    public HighscoresMenuPart() {
        guiText = GameObject.Find("guiText");
    }
    
    /// <summary>
    /// Moves at a tenth of the step given, matching the credits text.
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
        StringBuilder builder = new StringBuilder();
        var highscores = Highscores.loadHighscores();
        builder.Append("<b>Highscores</b>\n\n");
        
        if (highscores.ContainsKey(Highscores.GAME_LONGEST)) {
            // The stored data string is parsed as a whole number of seconds; a non-numeric value
            // makes long.Parse throw.
            long seconds = long.Parse(highscores[Highscores.GAME_LONGEST].data);
            // Date printed as two-digit day and month and four-digit year, separated by dots.
            string when = highscores[Highscores.GAME_LONGEST].when.ToString("dd.MM.yyyy");
            builder.Append("Longest game:  ").Append(Highscores.formatSeconds(seconds)).Append(" on ").Append(when).Append("\n");
        }

        if (highscores.ContainsKey(Highscores.GAME_SHORTEST)) {
            long seconds = long.Parse(highscores[Highscores.GAME_SHORTEST].data);
            string when = highscores[Highscores.GAME_SHORTEST].when.ToString("dd.MM.yyyy");
            builder.Append("Shortest game:  ").Append(Highscores.formatSeconds(seconds)).Append(" on ").Append(when).Append("\n");
        }

        if (highscores.ContainsKey(Highscores.MOST_DEATHS)) {
            // Death count is parsed as an int and shown with an "x" suffix.
            int deaths = int.Parse(highscores[Highscores.MOST_DEATHS].data);
            string when = highscores[Highscores.MOST_DEATHS].when.ToString("dd.MM.yyyy");
            builder.Append("Most deaths in one game:  ").Append(deaths).Append("x on ").Append(when).Append("\n");
        }

        // Larger font than the credits: height / 18, so a 720-pixel screen gives 40.
        guiText.GetComponent<GUIText>().fontSize = Screen.height / 18;
        guiText.GetComponent<GUIText>().text = builder.ToString();
    }
}
