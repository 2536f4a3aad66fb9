/*
 * Shows an averaged frames-per-second reading, prefixed by the current quality level's name and
 * refreshed every updateInterval seconds. Start also switches to quality level 5.
 */
using UnityEngine;

public class FpsTester : MonoBehaviour
{
    public float updateInterval = 0.5f;
 
    float accum = 0.0f;
    int frames = 0;
    float   timeleft;

    string result = string.Empty;
 
    void Start()
    {
        timeleft = updateInterval;

        QualitySettings.SetQualityLevel(5, true);
    }

    void OnGUI()
    {
        GUI.Label(new Rect(100.0f, 50.0f, 200.0f, 25.0f), result);
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Skips adding a rate when delta is zero, which avoids dividing by zero.
        if (Time.deltaTime > 0)
            accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if(timeleft <= 0.0)
        {
            // Mean of the per-frame rates, e.g. 30 frames each at 60 give 60.
            float fps = accum / frames;
            result = string.Format(QualitySettings.names[QualitySettings.GetQualityLevel()] +" {0:F2} FPS",fps);
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
