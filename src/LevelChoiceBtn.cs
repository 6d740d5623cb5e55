using UnityEngine;

public class LevelChoiceBtn : MonoBehaviour {

    public int LevelID;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void PlayGame()
    {
        // Zero is the unset LevelID of locked and "Coming Soon" entries, so those taps are
        // ignored.
        if(LevelID != 0)
        {
            MainManager.LevelSwitch = LevelID;
            MainUIControl.Instant.PlayGame();
        }
    }
}
