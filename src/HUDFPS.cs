using UnityEngine;

public class HUDFPS : MonoBehaviour {

    /// <summary>
    /// The FPS label refreshes every updateInterval seconds.
    /// </summary>
    public float updateInterval = 0.5f;
    private float accum = 0.0f; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    public UILabel LB;
    // Use this for initialization
    void Start()
    {
        timeleft = updateInterval;
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Sums per-frame rates, so the shown value averages frame rates rather than counting
        // frames per second; timeScale 0 shows 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0f)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            LB.text = format;
            // Below 10 FPS shows red, below 30 yellow, otherwise green.
            if (fps < 10)
                LB.color = Color.red;
            else
                if (fps < 30)
                    LB.color = Color.yellow;
                else
                    LB.color = Color.green;
            // Resets every counter so each interval starts new.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
