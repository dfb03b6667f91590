using UnityEngine;

/// <summary>
/// Counts frames and, every updateInterval seconds, takes their average rate over that time.
/// </summary>
public class ShowFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    float elapsed;
    int frames;
    float fps;

    void Update()
    {
        elapsed += Time.deltaTime;
        ++frames;
        if (elapsed >= updateInterval)
        {
            fps = frames / elapsed;
            elapsed = 0f;
            frames = 0;
        }
    }

    /// <summary>The average frames per second of the last full interval, with two decimals.</summary>
    public string getAvgFps()
    {
        return fps.ToString("F2");
    }
}
