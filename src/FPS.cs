using UnityEngine;

public class FPS : MonoBehaviour {

	private float updateInterval = 0.5F;	
    private float accum   = 0; // FPS accumulated over the interval
    private int   frames  = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
	
	// Use this for initialization
	void Start () {
	    timeleft = updateInterval;  
	}
	
	// Update is called once per frame
	void Update () {
		timeleft -= Time.deltaTime;
        // Adds the instant frames per second scaled by timeScale, so slow motion lowers the
        // average.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
 
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            // display two fractional digits (f2 format)
            float fps = accum/frames;
            GetComponent<GUIText>().text = fps.ToString("f2") + "/sec";
            // Restarts the full interval and drops any overshoot past zero.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }	
	}
}
