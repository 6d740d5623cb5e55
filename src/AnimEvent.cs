/*
 * Handlers for the level-end and menu animations. ExecuteFunction opens or closes the level panel
 * based on the name field. The other methods find the GameManager and SoundManager objects by
 * name, then play a sound or star particle that matches the StarNum earned.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimEvent : MonoBehaviour {

    public string name;
    public GameObject[] StarFX;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ExecuteFunction()
    {
        // Any name other than "tolevel" or "tohome" does nothing.
        if (name == "tolevel")
            MainUIControl.Instant.SetLevelPanel(true);
        if (name == "tohome")
            MainUIControl.Instant.SetLevelPanel(false);
    }

    public void StarSound()
    {
        SoundManager SM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        if(SM!=null)
            SM.SoundPlay(6);
    }

    public void GameOverSound()
    {
        Game_Manager GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
        SoundManager SM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        if(GM!=null)
        {
            // A nonzero star count plays clip 4 and zero stars plays clip 5; if there is no
            // Game_Manager, nothing plays.
            if(GM.StarNum!=0)
            {
                if(SM!=null)
                    SM.SoundPlay(4);
            }
            else
            {
                if (SM != null)
                    SM.SoundPlay(5);
            }
        }
    }

    public void StarFXShow1()
    {
        Game_Manager GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
        // Each StarFXShow method plays its particle only when enough stars were earned: with
        // StarNum 2, the first two fire and the third does not. StarFX needs three entries that
        // carry ParticleSystem components.
        if (GM != null && GM.StarNum>=1)
            StarFX[0].GetComponent<ParticleSystem>().Play();
    }

    public void StarFXShow2()
    {
        Game_Manager GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
        if (GM != null && GM.StarNum >= 2)
            StarFX[1].GetComponent<ParticleSystem>().Play();
    }

    public void StarFXShow3()
    {
        Game_Manager GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
        if (GM != null && GM.StarNum >= 3)
            StarFX[2].GetComponent<ParticleSystem>().Play();
    }
}
