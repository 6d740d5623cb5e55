using UnityEngine;
using FlurrySDK;

public class flurry : MonoBehaviour {
    private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";

    // Use this for initialization
    void Start () {
        // Starts Flurry with crash reporting and verbose logs before Game_Manager logs level
        // events.
        new Flurry.Builder()
                .WithCrashReporting(true)
                .WithLogEnabled(true)
                .WithLogLevel(Flurry.LogLevel.VERBOSE)
                .Build(FLURRY_API_KEY);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

}
