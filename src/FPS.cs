/*
 * Shows a red on-screen frame-rate label, recomputed every updateInterval seconds as the frames
 * counted divided by the time accumulated in that window.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

    public float updateInterval = 0.5f;
    private float accum;
    private float frames;
    private float timeleft;
    private int fps;
	
    void Start () {
        timeleft = updateInterval;
    }

    void Update () {
        timeleft -= Time.deltaTime;
        accum += Time.deltaTime;
        ++frames;
        if(timeleft<=0)
        {
            // Example: 30 frames over 0.5 s gives 60; the cast truncates any fraction.
            fps = (int)(frames/accum);
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
    void OnGUI()
    {
        GUI.color=Color.red;
        GUILayout.Label(string.Format("FPS:{0}",fps));
    }
}
