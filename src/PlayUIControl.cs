/*
 * Drives the in-game HUD and its panels: pause, end-of-day results, the buy list and shopping-list
 * popup, the error panel, lives, the score bar and the countdown slider. State is shared through
 * GM.gamestate. Pause, start and error-panel methods write it, and GameTimeUpdate reads it every
 * frame, so the timer only runs while the state is Play. Awake stores this component in the static
 * Instant and fetches the SoundManager by object name. The scene-switch and pause handlers play
 * clip 0 only when that lookup gave a component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//players控制ui显示层
public enum GameState
{
    /// <summary>
    /// Play is the only state in which GameTimeUpdate advances the countdown. Pause and the error
    /// panel switch away from it, and GameStart, closing the pause panel and ErrorPanelClose switch
    /// back to it.
    /// </summary>
    Play,
    Pause,
    End
}

public class PlayUIControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever PlayUIControl awoke most recently.
    /// </summary>
    public static PlayUIControl Instant;

    [SerializeField] private GameObject PausePanel;
    [SerializeField] private GameObject PauseBtn;
    [SerializeField] private Game_Manager GM;
    [SerializeField] private Text LevelText;
    [SerializeField] private GameObject FeedBackObj;
    [SerializeField] private Text FeedBackText;
    /// <summary>
    /// BuyListObj, BuyListText and BuyListNumText are addressed by fixed indices 0 to 2, so each
    /// needs at least three entries.
    /// </summary>
    [SerializeField] private GameObject[] BuyListObj;
    [SerializeField] private Text[] BuyListText;
    [SerializeField] private Text[] BuyListNumText;
    [SerializeField] private Slider ScoreSlider;

    [SerializeField] private GameObject EndPanel;
    [SerializeField] private Text EndLevelText;
    [SerializeField] private Text EndTipsText;
    /// <summary>
    /// EndStarSp is indexed 0 to 2 by EndPanelShow.
    /// </summary>
    [SerializeField] private Image[] EndStarSp;
    [SerializeField] private Image[] BarStar;
    [SerializeField] private GameObject[] EndWinBtn;
    [SerializeField] private GameObject EndFailBtn;
    /// <summary>
    /// LifeUpdate walks indices 0 to 4, so at least five images are needed.
    /// </summary>
    [SerializeField] private Image[] LifeSp;
    [SerializeField] private Slider GameTimeSlider;
    private SoundManager SM;


    [SerializeField] private GameObject GameStartAnim;
    [SerializeField] private GameObject ShoppingListAnim;
    [SerializeField] private GameObject[] ShoppingListText;
    [SerializeField] private Text ShoppingListLevelText;
    /// <summary>
    /// Localization keys picked at random by FeedBackShow. The array needs at least one entry,
    /// because index 0 is read even when Length is 0.
    /// </summary>
    [SerializeField] private string[] ErrorTipsText;
    [SerializeField] private GameObject ReduceLife;
    [SerializeField] private GameObject ErrorTipPanel;
    /// <summary>
    /// Seconds of play accumulated by GameTimeUpdate. Nothing here resets it, so it only grows
    /// while the state is Play.
    /// </summary>
    private float _time;

    void Awake()
    {
        Instant = gameObject.GetComponent<PlayUIControl>();
        // The lookup is by object name. SoundManager calls DontDestroyOnLoad on itself, so that
        // object stays alive across the scene loads triggered below.
        SM =GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but the timer only advances while the game state is Play.
        GameTimeUpdate();
    }

    public void Home()
    {
        // LoadScene by name takes effect after this frame, so the click sound below still plays,
        // and the persistent SoundManager keeps playing it across the load.
        SceneManager.LoadScene("MainScene");
        if(SM != null)
            SM.SoundPlay(0);
    }
    public void Replay()
    {
        SceneManager.LoadScene("PlayScene" );
        if(SM != null)
            SM.SoundPlay(0);
    }

    public void Nextplay()
    {
        // The static level counter is raised before the reload, so the freshly loaded PlayScene
        // sees the next day. For example, day 4 becomes day 5.
        MainManager.LevelSwitch += 1;//引进参数LevelSwitch 关卡参数加 1 进入下一关
        SceneManager.LoadScene("PlayScene" );
        if(SM != null)
            SM.SoundPlay(0);
    }

    /// <summary>
    /// The state changes only when the panel's visibility actually flips. For example, calling
    /// SetPausePanel(false) while the panel is already hidden and the state is End leaves End
    /// untouched. The click sound plays on every call.
    /// </summary>
    public void SetPausePanel(bool value)//暂停页面开关
    {
        if (value)
        {
            if (!PausePanel.activeInHierarchy)
            {

                PausePanel.SetActive(true);
                GM.gamestate = GameState.Pause;
            }
        }
        else
        {
            if (PausePanel.activeInHierarchy)
            {
                PausePanel.SetActive(false);
                GM.gamestate = GameState.Play;
            }
        }
        if(SM != null)
            SM.SoundPlay(0);
    }

    public void PauseButtonActivate()//暂停页面开关
    {
        // Only enables the button. Nothing in this class disables it.
        if (!PauseBtn.GetComponent<Button>().enabled)
        {
            PauseBtn.GetComponent<Button>().enabled = true;
        }
    }

    public void LevelTextUpdate()// 关卡计数器
    {
        // Reads the static MainManager.LevelSwitch, whereas ShoppingListTextUpdate shows GM.Level.
        LevelText.text = "Day " + MainManager.LevelSwitch;
    }

    public void ScoreTextUpdate(float score,float totalscore)//  进度条UI
    {
        // Shows progress as a fraction. For example, a score of 30 out of 120 sets the bar to
        // 0.25.
        ScoreSlider.value = score / totalscore;
    }

    public void FeedBackShow(bool value)// 报错提示卡通框框
    {
        // The bubble is activated first so that its UIController Hide can act on an active object.
        if (!FeedBackObj.activeInHierarchy)
            FeedBackObj.SetActive(true);
        FeedBackObj.GetComponent<UIController>().Hide();

        if (value)
        {
            // The integer overload of Random.Range excludes its upper bound, so the index is
            // always in 0..Length-1.
            FeedBackText.text = LocalizationManager.GetInstance.GetValue(ErrorTipsText[Random.Range(0,ErrorTipsText.Length)]);
            ReduceLife.SetActive(false);
        }
        else
        {
            FeedBackText.text = LocalizationManager.GetInstance.GetValue("Oops!");
            ReduceLife.SetActive(true);
        }
    }

    /// <summary>
    /// Slots are assumed to fill from the front: a non-Null c shows all three rows, otherwise a
    /// non-Null b shows two, otherwise only a is shown. For example, (Fruits, Drinks, Null) shows
    /// two rows. Hidden rows keep their old text.
    /// </summary>
    public void BuyListUpdate(Type a, Type b, Type c)// 購物清單顯示
    {
        if (c != Type.Null)
        {
            BuyListObj[0].SetActive(true);
            BuyListObj[1].SetActive(true);
            BuyListObj[2].SetActive(true);
            BuyListText[0].text = LocalizationManager.GetInstance.GetValue(a.ToString());
            BuyListText[1].text = LocalizationManager.GetInstance.GetValue(b.ToString());
            BuyListText[2].text = LocalizationManager.GetInstance.GetValue(c.ToString());
        }
        else if (b != Type.Null)
        {
            BuyListObj[0].SetActive(true);
            BuyListObj[1].SetActive(true);
            BuyListObj[2].SetActive(false);
            BuyListText[0].text = LocalizationManager.GetInstance.GetValue(a.ToString());
            BuyListText[1].text = LocalizationManager.GetInstance.GetValue(b.ToString());
        }
        else
        {
            BuyListObj[0].SetActive(true);
            BuyListObj[1].SetActive(false);
            BuyListObj[2].SetActive(false);
            BuyListText[0].text = LocalizationManager.GetInstance.GetValue(a.ToString());
        }
    }
    /// <summary>
    /// Takes collected/required pairs for each row. A row turns green once collected reaches
    /// required. For example, 2 and 3 shows "2 / 3" on dark, and 3 and 3 turns green. A row that
    /// requires 0 turns green at once.
    /// </summary>
    public void BuyListNumUpdate(int a,int aa,int b, int bb , int c,int cc)// 動態顯示已收集需求數
    {
        BuyListNumText[0].text = a + " / " + aa;
        BuyListNumText[1].text = b + " / " + bb;
        BuyListNumText[2].text = c + " / " + cc;

        if (a >= aa)
            BuyListObj[0].GetComponent<Image>().color = new Color(0,0.53f,0.03f, 0.4f);
        else
            BuyListObj[0].GetComponent<Image>().color = new Color(0,0, 0, 0.4f);
        if (b >= bb)
            BuyListObj[1].GetComponent<Image>().color = new Color(0,0.53f,0.03f, 0.4f);
        else
            BuyListObj[1].GetComponent<Image>().color = new Color(0,0, 0, 0.4f);
        if (c >= cc)
            BuyListObj[2].GetComponent<Image>().color = new Color(0,0.53f,0.03f, 0.4f);
        else
            BuyListObj[2].GetComponent<Image>().color = new Color(0,0, 0, 0.4f);

    }
    /// <summary>
    /// Expects 0 to 3 stars. Any other value, including 4 or a negative number, takes the final
    /// branch: all grey, with the fail button.
    /// </summary>
    public void EndPanelShow(int level,int star,string Tips)// 結束關卡 顯示星星
    {

        // Show runs only if the panel is hidden, so a repeat call just refreshes the texts and
        // stars.
        if (!EndPanel.activeInHierarchy)
            EndPanel.GetComponent<UIController>().Show();
        EndLevelText.text = "Day " + level;
        EndTipsText.text = LocalizationManager.GetInstance.GetValue(Tips);

        if (star == 3)
        {
            EndStarSp[0].color = new Color(0.99f, 0.84f, 0.0f, 1);
            EndStarSp[1].color = new Color(0.99f, 0.84f, 0.0f, 1);
            EndStarSp[2].color = new Color(0.99f, 0.84f, 0.0f, 1);
            EndBtnShow(true);
        }
        else if (star==2)
        {
            EndStarSp[0].color = new Color(0.99f, 0.84f, 0.0f, 1);
            EndStarSp[1].color = new Color(0.99f, 0.84f, 0.0f, 1);
            EndStarSp[2].color = new Color(0.38f, 0.38f, 0.38f, 1);
            EndBtnShow(true);
        }
        else if (star==1)
        {
            EndStarSp[0].color = new Color(0.99f, 0.84f, 0.0f, 1);
            EndStarSp[1].color = new Color(0.38f, 0.38f, 0.38f, 1);
            EndStarSp[2].color = new Color(0.38f, 0.38f, 0.38f, 1);
            EndBtnShow(true);
        }
        else
        {
            EndStarSp[0].color = new Color(0.38f, 0.38f, 0.38f, 1);
            EndStarSp[1].color = new Color(0.38f, 0.38f, 0.38f, 1);
            EndStarSp[2].color = new Color(0.38f, 0.38f, 0.38f, 1);
            EndBtnShow(false);
        }
    }
    /// <summary>
    /// A win shows both win buttons and hides the fail button, and a loss does the reverse.
    /// </summary>
    private void EndBtnShow(bool value)
    {
        if (value)
        {
            EndWinBtn[0].SetActive(true);
            EndWinBtn[1].SetActive(true);
            EndFailBtn.SetActive(false);
        }
        else
        {
            EndWinBtn[0].SetActive(false);
            EndWinBtn[1].SetActive(false);
            EndFailBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Lights the first i bar stars in yellow and greys the rest. Values outside 0 to 3 change
    /// nothing.
    /// </summary>
    public void BarStarUpdate(int i)
    {
        if (i == 0)
        {
            BarStar[0].color = new Color(0.24f, 0.24f, 0.24f, 1);
            BarStar[1].color = new Color(0.24f, 0.24f, 0.24f, 1);
            BarStar[2].color = new Color(0.24f, 0.24f, 0.24f, 1);
        }
            
        else if (i == 1)
        {
            // A red channel of 1.0 marks a star as already lit, since grey is 0.24. So sound 7
            // plays once, when that star first lights, and not on repeated calls with the same i
            // or when dropping to fewer stars.
            if(BarStar[0].color.r != 1.0f)
                SM.SoundPlay(7);

            BarStar[0].color = new Color(1.0f, 1.0f, 0f, 1);
            BarStar[1].color = new Color(0.24f, 0.24f, 0.24f, 1);
            BarStar[2].color = new Color(0.24f, 0.24f, 0.24f, 1);
        }
        else if (i == 2)
        {
            if(BarStar[1].color.r != 1.0f)
                SM.SoundPlay(7);

            BarStar[0].color = new Color(1.0f, 1.0f, 0f, 1);
            BarStar[1].color = new Color(1.0f, 1.0f, 0f, 1);
            BarStar[2].color = new Color(0.24f, 0.24f, 0.24f, 1);
        }
        else if (i == 3)
        {
            if(BarStar[2].color.r != 1.0f)
                SM.SoundPlay(7);

            BarStar[0].color = new Color(1.0f, 1.0f, 0f, 1);
            BarStar[1].color = new Color(1.0f, 1.0f, 0f, 1);
            BarStar[2].color = new Color(1.0f, 1.0f, 0f, 1);
        }
            
    }

    public void LifeUpdate()
    {
        for(int i=0;i<5;i++)
        {
            // Hearts below GM.Life are red and the rest are faded. For example, Life 3 colours
            // indices 0 to 2 red and 3 to 4 faded.
            if(GM.Life > i)
            {
                LifeSp[i].color = new Color(1.0f, 0.27f, 0.27f, 1);
            }
            else
            {
                LifeSp[i].color = new Color(0, 0, 0, 0.47f);
            }
        }
    }

    private void GameTimeUpdate()
    {
        if(GM.gamestate == GameState.Play)
        {
            _time += Time.deltaTime;
            // Remaining time as a fraction. For example, with GameTime 60 and _time 15 the slider
            // shows 45/60 = 0.75. Once _time passes GameTime the value goes negative, and ending
            // the game is not handled here.
            float newtime = GM.GameTime - _time ;
            GameTimeSlider.value = newtime / GM.GameTime;
        }

    }

    #region shoppingList ui

    public void GameStart()// 關卡開始提示
    {
        GameStartAnim.GetComponent<UIController>().Show();
        // Setting Play is what starts the countdown in GameTimeUpdate.
        GM.gamestate = GameState.Play;
    }
    public void ShoppingListClose()
    {
        ShoppingListAnim.GetComponent<UIController>().Hide();
    }
    /// <summary>
    /// Unlike BuyListUpdate, each of the three slots is shown or hidden on its own, depending on
    /// whether its type is Null.
    /// </summary>
    public void ShoppingListTextUpdate(Type a, Type b, Type c)// 提示顯示
    {
        ShoppingListLevelText.text = "Day " + GM.Level;

        // The popup is activated before Show, so the UIController runs on an active object. A
        // popup that is already visible only gets new text.
        if (!ShoppingListAnim.activeInHierarchy)
        {
            ShoppingListAnim.SetActive(true);
            ShoppingListAnim.GetComponent<UIController>().Show();
        }


        if (a != Type.Null)
        {
            ShoppingListText[0].SetActive(true);
            ShoppingListText[0].GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(a.ToString());
        }
        else
        {
            ShoppingListText[0].SetActive(false);
        }

        if (b != Type.Null)
        {
            ShoppingListText[1].SetActive(true);
            ShoppingListText[1].GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(b.ToString());
        }
        else
        {
            ShoppingListText[1].SetActive(false);
        }
        if (c != Type.Null)
        {
            ShoppingListText[2].SetActive(true);
            ShoppingListText[2].GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(c.ToString());
        }
        else
        {
            ShoppingListText[2].SetActive(false);
        }
    }
    #endregion

    #region FixBug
    public void ErrorPanelShow()
    {
        // Pauses regardless of the current state, which stops the countdown.
        GM.gamestate = GameState.Pause;
        if (!ErrorTipPanel.activeInHierarchy)
        {
            ErrorTipPanel.SetActive(true);
        }
        ErrorTipPanel.GetComponent<UIController>().Show();
    }
    public void ErrorPanelClose()
    {
        // Resumes Play unconditionally, even if the state was Pause or End before the panel
        // opened.
        GM.gamestate = GameState.Play;
        if (ErrorTipPanel.activeInHierarchy)
        {
            ErrorTipPanel.SetActive(false);
        }
    }
    #endregion
}
