/*
 * Caps the frame rate at 60 and plays one of three music clips chosen by the selected level.
 */
using UnityEngine;

public class BGM : MonoBehaviour {

    AudioSource AS;
    [SerializeField]
    AudioClip[] bgm;
    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
    // Use this for initialization
    void Start () {
        AS = gameObject.GetComponent<AudioSource>();

        // Levels below 20 use bgm[0], 20 to 39 use bgm[1], and 40 onward use bgm[2], so bgm needs
        // three clips.
        if (MainManager.LevelSwitch < 20)
            AS.clip = bgm[0];
        else if (MainManager.LevelSwitch < 40)
            AS.clip = bgm[1];
        else
            AS.clip = bgm[2];
        AS.Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
