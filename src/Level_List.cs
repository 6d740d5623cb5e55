/*
 * Builds the level-select grid from the children of List_Parent and paints each cell as locked or
 * unlocked, using the best level MainManager reports and the star counts kept in PlayerPrefs.
 * Start collects the children in hierarchy order and builds one PlayerPrefs key per cell.
 * ListUpdate later walks the cells: for each one, GridInitialize points the shared component
 * fields at that cell, then LevelLock or LevelUnLock restyles it. The last cell is a "Coming Soon"
 * placeholder rather than a playable level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_List : MonoBehaviour {

    /// <summary>
    /// Set in Awake so other scripts, such as MainUIControl, can reach the list through this static
    /// field.
    /// </summary>
    public static Level_List Initial;

    private List<Transform> LevelTransform = new List<Transform>();

    [SerializeField]
    private GameObject List_Parent;
    /// <summary>
    /// These fields hold the components of whichever cell GridInitialize last scanned, so they are
    /// only meaningful right after that call.
    /// </summary>
    private Image Level_BJ,Unlock_sp;
    private Image[] Level_Star = new Image[3];
    private Text Level_lab;

    /// <summary>
    /// Static and indexed by cell position, so MainUIControl reads the same keys when it totals
    /// stars; key i holds the star count of the level labelled i + 1.
    /// </summary>
    public static string[] LevelKey;

    private void Awake()
    {
        Initial = gameObject.GetComponent<Level_List>();
    }

    private void InitializationLevelKey(int num)
    {
        LevelKey = new string[num];
        for (int i =0;i< num; i++)
        {
            LevelKey[i] = "LevelKey" + i;
        }
    }

    private void ListArrayInitialize()
    {
        foreach (Transform a in List_Parent.transform)
        {
            LevelTransform.Add(a);
        }
        // One key per cell, so LevelKey and LevelTransform have the same length once Start has
        // run.
        InitializationLevelKey(LevelTransform.Count);
    }

    // Use this for initialization
    void Start ()
    {
        ListArrayInitialize();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public int GetListLength()
    {
        return LevelTransform.Count;
    }

    private void GridInitialize(Transform form)
    {
        Level_BJ = form.gameObject.GetComponent<Image>();
        // Children are matched by exact name; children with any other name are ignored.
        foreach (Transform a in form)
        {
            if (a.name == "Star_01")
            {
                Level_Star[0] = a.gameObject.GetComponent<Image>();
            }
            else if (a.name == "Star_02")
            {
                Level_Star[1] = a.gameObject.GetComponent<Image>();
            }
            else if (a.name == "Star_03")
            {
                Level_Star[2] = a.gameObject.GetComponent<Image>();
            }
            else if (a.name == "Level_lab")
            {
                Level_lab = a.gameObject.GetComponent<Text>();
            }
            else if(a.name == "Unlock_sp")
            {
                Unlock_sp = a.gameObject.GetComponent<Image>();
            }
        }
    }

    public void ListUpdate()
    {
        int level = MainManager.LoadBestLevel();
        for (int i = 0; i < LevelTransform.Count; i++)
        {
            GridInitialize(LevelTransform[i]);
            // With 10 cells and a best level of 4, cells 0–3 are unlocked with labels 1–4, and
            // cells 4–9 are locked.
            if (i < level)
            {
                LevelUnLock(i);
            }
            else
            {
                LevelLock();
            }
        }
    }

    private void LevelLock()
    {
        Level_BJ.color = new Color(0.49f, 0.79f, 0.85f, 1f);
        Unlock_sp.enabled = true;
        Level_Star[0].enabled = false;
        Level_Star[1].enabled = false;
        Level_Star[2].enabled = false;
        Level_lab.enabled = false;
    }

    private void LevelUnLock(int level)
    {
        // Every cell but the last becomes a playable button showing its number and stars. Its
        // LevelID is set to level + 1, the nonzero ID LevelChoiceBtn needs before it will start a
        // game.
        if(level< LevelTransform.Count - 1)
        {
            Unlock_sp.enabled = false;
            Level_Star[0].enabled = true;
            Level_Star[1].enabled = true;
            Level_Star[2].enabled = true;
            Level_lab.enabled = true;
            Level_lab.text = (level+1).ToString();
            LoadStar(level);
            LevelTransform[level].gameObject.GetComponent<LevelChoiceBtn>().LevelID = level + 1;
        }
        else if(level >= LevelTransform.Count - 1)
        {
            // The last cell, at index Count - 1, gets no stars and no LevelID, and shows "Coming
            // Soon" in a larger, lowered label.
            Unlock_sp.enabled = false;
            Level_Star[0].enabled = false;
            Level_Star[1].enabled = false;
            Level_Star[2].enabled = false;

            Level_lab.enabled = true;
            Level_lab.fontSize = 60;
            Level_lab.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, -10, 0);
            Level_lab.text = "Coming Soon";
        }

        // Only the newest unlocked cell, at index best level - 1, gets a white background and dark
        // text; earlier cells keep the teal style.
        if(level == MainManager.LoadBestLevel() - 1)
        {
            Level_BJ.color = new Color(1, 1, 1, 1f);
            Level_lab.color = new Color(0.24f, 0.24f, 0.24f, 1f);
        }
        else
        {
            Level_BJ.color = new Color(0.34f, 0.69f, 0.75f, 1f);
            Level_lab.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    private void LoadStar(int level)
    {
        int star = 0;
        // A missing key counts as zero stars. Values outside 0–3 match no branch and leave the
        // star colors as they were.
        if (PlayerPrefs.HasKey(LevelKey[level]))
        {
            star = PlayerPrefs.GetInt(LevelKey[level]);
        }
        if (star == 0)
        {
            Level_Star[0].color = new Color(0,0,0,0.35f);
            Level_Star[1].color = new Color(0, 0, 0, 0.35f);
            Level_Star[2].color = new Color(0, 0, 0, 0.35f);
        }
        else if (star == 1)
        {
            Level_Star[0].color = new Color(1f, 1f, 0.4f, 1f);
            Level_Star[1].color = new Color(0, 0, 0, 0.35f);
            Level_Star[2].color = new Color(0, 0, 0, 0.35f);
        }
        else if (star == 2)
        {
            Level_Star[0].color = new Color(1f, 1f, 0.4f, 1f);
            Level_Star[1].color = new Color(1f, 1f, 0.4f, 1f);
            Level_Star[2].color = new Color(0, 0, 0, 0.35f);
        }
        else if (star == 3)
        {
            Level_Star[0].color = new Color(1f, 1f, 0.4f, 1f);
            Level_Star[1].color = new Color(1f, 1f, 0.4f, 1f);
            Level_Star[2].color = new Color(1f, 1f, 0.4f, 1f);
        }
    }
}
