/*
 * Drives the main menu. It opens and closes the level-list and settings panels, fills in the "Day"
 * label and the collected-star total, and starts the transition into play. It also keeps the
 * effect, music and vibrate toggles in step with MainManager's static flags and PlayerPrefs.
 * PlayGame shows the BlacktoPlay overlay, and LoadScene then loads "PlayScene". The star totals
 * read the PlayerPrefs keys that Level_List builds, so Level_List must have run its Start before
 * the level panel is opened.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainUIControl : MonoBehaviour {

    /// <summary>
    /// Set in Awake so LevelChoiceBtn and other scripts can call into the menu.
    /// </summary>
    public static MainUIControl Instant;
    [SerializeField]
    private GameObject LevelPanel, SetingPanel;
    [SerializeField]
    private Text LevelText,LevelListStarText;
    [SerializeField]
    private GameObject[] EffectObj,MusicObj,VibrateObj;
    [SerializeField]
    private GameObject Black,BlacktoPlay;
    private void Awake()
    {
        Instant = gameObject.GetComponent<MainUIControl>();
    }
    // Use this for initialization
    void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void BlackShow(string name)
    {
        Black.GetComponent<AnimEvent>().name = name;
        Black.GetComponent<UIController>().Show();
    }

    public void SetLevelPanel(bool value)
    {
        if(value == true)
        {
            // Acts only on a real change. Opening the panel activates it first, then refreshes
            // every cell and the star total so they show the latest saved progress.
            if(LevelPanel.activeInHierarchy == false)
            {
                LevelPanel.SetActive(true);
                Level_List.Initial.ListUpdate();
                LevelListStarTextUpdate(HaveStarCount(),TotalStarCount());
            }
        }
        else if(value == false)
        {
            if (LevelPanel.activeInHierarchy == true)
            {
                LevelPanel.SetActive(false);
            }
        }
    }

    public void SetSetingPanel(bool value)
    {
        if (value == true)
        {
            // Showing and hiding are left to the panel's UIController rather than toggling the
            // object directly.
            if (SetingPanel.activeInHierarchy == false)
            {
                SetingPanel.GetComponent<UIController>().Show();
            }
        }
        else if (value == false)
        {
            if (SetingPanel.activeInHierarchy == true)
            {
                SetingPanel.GetComponent<UIController>().Hide();
            }
        }
    }

    public void LevelTextUpdate(int i)
    {
        LevelText.text = "Day " + i.ToString();
    }

    public void PlayGame()
    {
        // The scene itself is loaded later by LoadScene, not here.
        BlacktoPlay.GetComponent<UIController>().Show();
    }
    public void LoadScene()
    {
        SceneManager.LoadScene("PlayScene");
    }

    private int TotalStarCount()
    {
        // The last list cell is Level_List's "Coming Soon" placeholder with no stars, so its three
        // are left out: 10 cells give 10 * 3 - 3 = 27.
        return Level_List.Initial.GetListLength() * 3-3;
    }

    private int HaveStarCount()
    {
        int num = 0;
        for(int i =0;i< Level_List.Initial.GetListLength(); i++)
        {
            // Cells whose key was never saved add nothing to the total.
            if (PlayerPrefs.HasKey(Level_List.LevelKey[i]))
            {
                num += PlayerPrefs.GetInt(Level_List.LevelKey[i]);
            }
        }
        return num;
    }

    private void LevelListStarTextUpdate(int a,int b)
    {
        LevelListStarText.text =   a.ToString()+ " / " + b.ToString();
    }



    //开关
    private void SwitchOn(GameObject BJ, GameObject Button)
    {
        // SwitchOn moves the knob to x = 100 with teal colors; SwitchOff moves it to x = -100 with
        // grey colors.
        BJ.GetComponent<Image>().color = new Color(0.8f, 0.92f, 0.93f, 1);
        Button.GetComponent<Image>().color = new Color(0.37f, 0.73f, 0.78f, 1);
        Button.GetComponent<RectTransform>().localPosition = new Vector3(100, 0, 0);
    }

    private void SwitchOff(GameObject BJ, GameObject Button)
    {
        BJ.GetComponent<Image>().color = new Color(0.9f, 0.9f, 0.9f, 1);
        Button.GetComponent<Image>().color = new Color(0.73f, 0.73f, 0.73f, 1);
        Button.GetComponent<RectTransform>().localPosition = new Vector3(-100, 0, 0);
    }

    public void EffectSwitch()
    {
        if (MainManager.Effect == true)
        {
            SwitchOff(EffectObj[0], EffectObj[1]);
            MainManager.Effect = false;
            // The saved value is the inverse of the flag: 1 means switched off and 0 means on. The
            // music and vibrate toggles use the same convention.
            PlayerPrefs.SetInt("Effect", 1);
        }
        else
        {
            SwitchOn(EffectObj[0], EffectObj[1]);
            MainManager.Effect = true;
            PlayerPrefs.SetInt("Effect", 0);
        }
    }

    public void MusicSwitch()
    {
        if (MainManager.Music == true)
        {
            SwitchOff(MusicObj[0], MusicObj[1]);
            MainManager.Music = false;
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            SwitchOn(MusicObj[0], MusicObj[1]);
            MainManager.Music = true;
            PlayerPrefs.SetInt("Music", 0);
        }
    }

    public void VibrateSwitch()
    {
        if (MainManager.Vibrate == true)
        {
            SwitchOff(VibrateObj[0], VibrateObj[1]);
            MainManager.Vibrate = false;
            PlayerPrefs.SetInt("Vibrate", 1);
        }
        else
        {
            SwitchOn(VibrateObj[0], VibrateObj[1]);
            MainManager.Vibrate = true;
            PlayerPrefs.SetInt("Vibrate", 0);
        }
    }

    /// <summary>
    /// Only repaints the three switches; it does not change MainManager's flags or PlayerPrefs.
    /// </summary>
    public void DefaultSwitch(bool effect,bool music,bool vibrate)
    {
        if (effect == true)
        {
            SwitchOn(EffectObj[0], EffectObj[1]);
        }
        else
        {
            SwitchOff(EffectObj[0], EffectObj[1]);
        }

        if (music == true)
        {
            SwitchOn(MusicObj[0], MusicObj[1]);
        }
        else
        {
            SwitchOff(MusicObj[0], MusicObj[1]);
        }

        if (vibrate == true)
        {
            SwitchOn(VibrateObj[0], VibrateObj[1]);
        }
        else
        {
            SwitchOff(VibrateObj[0], VibrateObj[1]);
        }
    }
}
