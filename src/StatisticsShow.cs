/*
 * Builds the end-of-game summary when the scene loads. It shows total time from GameStatistics,
 * then kills and deaths for each player marked active in Options.activePlayers, with singular
 * wording for counts of one. Escape returns to the main menu scene.
 */
using System.Text;
using UnityEngine;

public class StatisticsShow : MonoBehaviour {
	void Awake () {
        StringBuilder builder = new StringBuilder("Game finished\n\n");
        // Time is cut to whole seconds before formatting.
        builder.AppendFormat("Total time  ").Append(Highscores.formatSeconds((long)GameStatistics.time)).Append("\n\n");
        
        for (int i = 0; i < 4; i++) {
            if (Options.activePlayers[i]) {
                int kills = GameStatistics.kills[i];
                int deaths = GameStatistics.deaths[i];

                builder.Append(Options.playerNames[i]).Append(":       ")
                    .Append(kills).Append(kills == 1 ? " kill" : " kills").Append("       ")
                    .Append(deaths).Append(deaths == 1 ? " death\n" : " deaths\n");
            }
        }

        GetComponent<TextMesh>().text = builder.ToString();
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("main_menu");
    }
}
