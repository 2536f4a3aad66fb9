/*
 * Holds game settings in static fields that the options panels read and write. Start loads them
 * from a "settings" file in Application.persistentDataPath and applies volume and resolution. Save
 * writes one "key:value" line per setting, with player names joined by ';'. activePlayers is not
 * saved.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
 
public class Options : MonoBehaviour {
    /// <summary>
    /// resolution indexes this array; the default 1 selects "1280x720".
    /// </summary>
    public static string[] RESOLUTIONS = { "1024x768", "1280x720", "1366x768", "1440x900", "1650x1080", "1920x1080" };
    public static string[] playerNames = { "Player 1", "Player 2", "Player 3", "Player 4" };

    public static int resolution = 1;
    public static bool isFullScreen = true;

    public static float volumeAudio = 1.0f;
    public static float volumeMusic = 1.0f;
    public static float volumeGame = 1.0f;

    /// <summary>
    /// Marks which of the four players take part.
    /// </summary>
    public static bool[] activePlayers = new bool[] { true, true, true, true };

    private void Start() {
        Load();
    }

    public static void Save() {
        List<string> lines = new List<string>();
        lines.Add("resolution:" + resolution);
        // A bool is written as "True" or "False", which bool.Parse reads back.
        lines.Add("is_fullscreen:" + isFullScreen);
        
        // Floats are written using the current culture's formatting, matching float.Parse on load.
        lines.Add("volume_audio:" + volumeAudio);
        lines.Add("volume_music:" + volumeMusic);
        lines.Add("volume_game:" + volumeGame);

        lines.Add("player_names:" + (string.Join(";", playerNames)));

        // Overwrites the whole file on every save.
        File.WriteAllLines(Application.persistentDataPath + "/settings", lines.ToArray());
    }

    public static void Load() {
        Debug.Log("Loading options");

        loadFromFile();
        apply();
    }

    private static void apply() {
        // Only volumeAudio is applied here; the music and game volumes are only stored.
        AudioListener.volume = volumeAudio;

        // An index outside RESOLUTIONS throws here.
        string[] resolutionStr = RESOLUTIONS[resolution].Split('x');
        Screen.SetResolution(int.Parse(resolutionStr[0]), int.Parse(resolutionStr[1]), isFullScreen);
    }

    private static void loadFromFile() {
        // Without the file, the field defaults above stay in effect.
        if (File.Exists(Application.persistentDataPath + "/settings")) {

            Debug.Log("Reading settings file: " + Application.persistentDataPath + "/settings");
            
            foreach (string line in File.ReadAllLines(Application.persistentDataPath + "/settings")) {
                // Each line is split at its first ':' into key and value; keys it does
                // not know are skipped. Values are parsed with the current culture's rules.
                string[] splittedLine = line.Split(new char[] { ':' }, 2);
                switch (splittedLine[0]) {
                    case "resolution":
                        resolution = int.Parse(splittedLine[1]);
                        break;
                    case "is_fullscreen":
                        isFullScreen = bool.Parse(splittedLine[1]);
                        break;
                    case "volume_audio":
                        volumeAudio = float.Parse(splittedLine[1]);
                        break;
                    case "volume_music":
                        volumeMusic = float.Parse(splittedLine[1]);
                        break;
                    case "volume_game":
                        volumeGame = float.Parse(splittedLine[1]);
                        break;
                    case "player_names":
                        // The names array is replaced with however many names the line holds.
                        playerNames = splittedLine[1].Split(';');
                        break;
                }
            }
        }
    }
}
