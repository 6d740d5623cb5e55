/*
 * Every frame, sets this object's AudioSource and the SoundManager's AudioSource on or off to
 * match MainManager.Effect and the over flag.
 */
using UnityEngine;

public class AudioEvent : MonoBehaviour {

    public bool over;
    AudioSource AS;
	// Use this for initialization
	void Start () {
        AS = GameObject.Find("SoundManager").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(MainManager.Effect)
        {
            // When over is set, only the SoundManager's source stays on; when Effect is off, both
            // are turned off.
            if (!over)
            {
                gameObject.GetComponent<AudioSource>().enabled = true;
                AS.enabled = true;
            }
            else
            {
                gameObject.GetComponent<AudioSource>().enabled = false;
                AS.enabled = true;
            }
        }
        else
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            AS.enabled = false;
        }
	}
}
