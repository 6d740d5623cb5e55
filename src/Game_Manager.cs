/*
 * Runs one level. On Start it reads the chosen level, derives the speed, lays out a random item
 * grid under ItemPanel, counts spawned items matching the level's three wanted types, and sends
 * the starting values to PlayUIControl. During play, AddScore and AddLife change Score and Life
 * and refresh the UI, and StarCount turns the score ratio into stars. GameOver branches on StarNum
 * to show the end panel, keep the best star count in PlayerPrefs and log the result to Flurry.
 */
using System;
using UnityEngine;

public class Game_Manager : MonoBehaviour {
    /// <summary>
    /// Indexes 0, 1 and 2 follow Levelcondition_1, _2 and _3; BuildLevel increments ItemNum for
    /// each matching type entry it spawns.
    /// </summary>
    public int[] ItemNum = new int[3];
    public int[] SwitchItemNum = new int[3];

    public int Level { get; private set; }
    public float Score { get; private set; }
    public int StarNum { get; private set; }
    public float TotalScore { get; private set; }
    public int Life { get; private set; }
    public float GameTime { get; private set; }

    public GameState gamestate;

    [SerializeField]
    Transform ItemPanel;
    public level_design ld;
    public int total_num;
    public int true_num;
    public float gamespeed;

    SoundManager SM;
    private void Awake()
    {
        if (SM == null)
            SM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }
    // Use this for initialization
    void Start () {
        
        StartGame();

        // Runs after StartGame, so Level already holds the chosen level.
        FlurrySDK.Flurry.LogEvent("Level-"+Level.ToString()+"Start");
    }
	
	void Update () {
	
	}

    private void StartGame()
    {
        // Level must be set first because GameSpeedCount and BuildLevel read it, and BuildLevel's
        // time_cal needs the gamespeed set just before it.
        Level = MainManager.LevelSwitch;

        ld.level_init();

        GameSpeedCount();
        BuildLevel();

        // The UI calls come after BuildLevel because the counts they show come from ItemNum, which
        // the build fills.
        PlayUIControl.Instant.LevelTextUpdate();
        PlayUIControl.Instant.BuyListUpdate(LevelConfigure.Instant.Levelcondition_1[Level],
                                            LevelConfigure.Instant.Levelcondition_2[Level],
                                            LevelConfigure.Instant.Levelcondition_3[Level]);
        PlayUIControl.Instant.BuyListNumUpdate( SwitchItemNum[0], ItemNum[0],
                                                SwitchItemNum[1], ItemNum[1],
                                                SwitchItemNum[2], ItemNum[2] );
        PlayUIControl.Instant.ShoppingListTextUpdate(LevelConfigure.Instant.Levelcondition_1[Level],
                                                     LevelConfigure.Instant.Levelcondition_2[Level],
                                                     LevelConfigure.Instant.Levelcondition_3[Level]);
        gamestate = GameState.Pause;

        DefaultLife();
        // The star ratio's denominator is the number of true-list items spawned. StarCount here
        // runs while Score is still 0, so no star threshold is met yet.
        TotalScore = true_num;
        StarCount();
    }

    void GameSpeedCount()
    {
        // Speed rises by 0.1 for each band of ten levels, from 0.85 below 10 to 1.35 at 50 and
        // above; level 25 gets 1.05.
        if(Level<10)
            gamespeed = 0.85f ;
        else if (Level < 20)
            gamespeed = 0.95f ;
        else if (Level < 30)
            gamespeed = 1.05f ;
        else if (Level < 40)
            gamespeed = 1.15f ;
        else if (Level < 50)
            gamespeed = 1.25f ;
        else
            gamespeed = 1.35f ;
    }

    void DefaultLife()
    {
        Life = 5;
        PlayUIControl.Instant.LifeUpdate();
    }

    void BuildLevel()
    {
        bool check = false;
        int num = 0;

        // Integer Random.Range excludes its upper bound, so the grid has 16, 17 or 18 columns of
        // three slots each.
        total_num = UnityEngine.Random.Range(16, 19);

        for (int i = 0; i < total_num; ++i)
        {
            int d;
            for (int j = 0; j < 3; ++j)
            {
                // The middle row is shifted one unit right to stagger the grid.
                if (j == 0 || j == 2)
                    d = 0;
                else
                    d = 1;

                // check records whether the previous slot got a false-list item. After one, the
                // chance of a true-list item is 48 in 100; otherwise it is 22 in 100, including
                // for the very first slot.
                if (check)
                    num = 16;
                else
                    num = -10;

                if (UnityEngine.Random.Range(0, 100) < (32 + num))
                {
                    var temp = Instantiate(ld.temper_item_true[UnityEngine.Random.Range(0, ld.temper_item_true.Length)]);

                    // An item may list several types. Each entry is counted only against the first
                    // condition it equals, so one entry never raises two counters.
                    for(int k=0;k<temp.GetComponent<ItemInfo>().type.Length;++k)
                    {
                        if(temp.GetComponent<ItemInfo>().type[k] == LevelConfigure.Instant.Levelcondition_1[Level])
                        {
                            ItemNum[0]++;
                        }
                        else if (temp.GetComponent<ItemInfo>().type[k] == LevelConfigure.Instant.Levelcondition_2[Level])
                        {
                            ItemNum[1]++;
                        }
                        else if (temp.GetComponent<ItemInfo>().type[k] == LevelConfigure.Instant.Levelcondition_3[Level])
                        {
                            ItemNum[2]++;
                        }
                    }

                    temp.transform.SetParent(ItemPanel);
                    // Columns sit 1.85 apart and rows step 1.68 down from 0.38; slot i=2, j=1
                    // lands at (4.7, -1.3).
                    temp.transform.localPosition = new Vector3(i * 1.85f + d, -j * 1.68f+0.38f, 0);
                    temp.transform.localScale = new Vector3(0.48f, 0.48f, 0.1f);
                    // true_num counts true-list items and later becomes TotalScore.
                    true_num++;
                    check = false;
                    // The bottom slot of the last column is flagged islast, whichever list it came
                    // from.
                    if (j == 2 && i == total_num - 1)
                        temp.GetComponent<ItemInfo>().islast = true;
                }
                else
                {
                    var temp = Instantiate(ld.temper_item_false[UnityEngine.Random.Range(0, ld.temper_item_false.Length)]);
                    temp.transform.SetParent(ItemPanel);
                    temp.transform.localPosition = new Vector3(i * 1.85f + d, -j * 1.68f + 0.38f, 0);
                    check = true;
                    temp.transform.localScale = new Vector3(0.48f, 0.48f, 0.1f);
                    if (j == 2 && i == total_num - 1)
                        temp.GetComponent<ItemInfo>().islast = true;
                }


            }
        }
        time_cal();
    }

    void time_cal()
    {
        // total_num*3 is computed as an integer before the float divisions; 17 columns at speed
        // 0.85 give 51 / 0.85 / 1.15, about 52.2.
        GameTime = total_num * 3 / gamespeed / 1.15f;
    }

    public void AddScore(int value)
    {
        Score += value;
        // Score is clamped at zero, so a negative value cannot push it below.
        if(Score<0)
        {
            Score = 0;
        }
        StarCount();
        PlayUIControl.Instant.BuyListNumUpdate( SwitchItemNum[0], ItemNum[0],
                                                SwitchItemNum[1], ItemNum[1],
                                                SwitchItemNum[2], ItemNum[2] );
    }

    public void AddLife(int value)
    {
        Life += value;
        PlayUIControl.Instant.LifeUpdate();

        // Reaching zero life sets StarNum to 0 before GameOver, so the level ends on the fail
        // branch.
        if (Life<=0)
        {
            StarNum = 0;
            GameOver();
        }
    }

    public void StarCount()
    {
        // Thresholds are checked in rising order, so the highest one met wins: with TotalScore 40
        // and Score 30, the ratio 0.75 gives two stars. Below 0.5 no branch assigns, so StarNum
        // keeps its previous value.
        if (Score / TotalScore >= 0.5f)
        {
            StarNum = 1;
        }
        if (Score / TotalScore >= 0.7f)
        {
            StarNum = 2;
        }

        if (Score / TotalScore >= 0.9f)
        {
            StarNum = 3;
        }
        PlayUIControl.Instant.ScoreTextUpdate(Score, TotalScore);
        PlayUIControl.Instant.BarStarUpdate(StarNum);
    }

    public void GameOver()
    {
        gamestate = GameState.End;
        // Any star at all counts as a win, which saves stars and the best level.
        if (StarNum !=0 )
        {
            PlayUIControl.Instant.EndPanelShow(Level, StarNum, "Well Done!");
            SaveLevelStar();
            MainManager.SaveBestLevel(Level);
            FlurrySDK.Flurry.LogEvent("Level-" + Level.ToString() + "Win");
        }
        else
        {
            PlayUIControl.Instant.EndPanelShow(Level, StarNum, "Please Pick Carefully");
            FlurrySDK.Flurry.LogEvent("Level-" + Level.ToString() + "Fail");
        }
    }

    private void SaveLevelStar()
    {
        // PlayerPrefs is written only when the new star count beats the stored one, so a replay
        // never lowers a saved record.
        if(StarNum>LoadLevelStar())
        {
            // LevelKey is indexed by Level-1, while the Levelcondition arrays are indexed by Level
            // itself.
            PlayerPrefs.SetInt(Level_List.LevelKey[Level-1],StarNum);
        }
    }

    private int LoadLevelStar()
    {
        // Returns 0 when no value has been stored for this level.
        int temp = 0;
        if (PlayerPrefs.HasKey(Level_List.LevelKey[Level - 1]))
        {
            temp = PlayerPrefs.GetInt(Level_List.LevelKey[Level - 1]);
        }
        return temp;
    }

}
