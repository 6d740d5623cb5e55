/*
 * Turns left clicks during the Play state into right or wrong item picks. Each frame it casts a 2D
 * ray at the cursor. If a collider is hit, the object's ItemInfo types are walked in order, and
 * the first type equal to the level's first, second or third condition (tested in that order)
 * increments the matching GM.SwitchItemNum slot and sets item_click.process1; if no type matches,
 * process2 is set instead. ItemResult then gives feedback. A hit plays sound 1 and adds a point. A
 * miss costs a life, plays sound 2, vibrates when MainManager.Vibrate is on, and may show the
 * error panel. That panel appears at most once per instance and three times across sessions,
 * because the PlayerPrefs "ErrorTip" count goes from absent to 1, 2, 3 and stops at 3. In both
 * cases the clicked object's BoxCollider2D is disabled so it cannot be scored twice. SoundManager
 * is found by name in Awake.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; public class PlayControl : MonoBehaviour { [SerializeField] private Game_Manager GM; private GameObject hitObj; private SoundManager SM; private bool Errorisshow; void Awake () { if (SM == null) { SM = GameObject.Find ("SoundManager").GetComponent<SoundManager> (); } } void Start () { } void Update () { if (GM.gamestate == GameState.Play) { ItemCheck (LevelConfigure.Instant.Levelcondition_1[GM.Level], LevelConfigure.Instant.Levelcondition_2[GM.Level], LevelConfigure.Instant.Levelcondition_3[GM.Level]); } } void ItemCheck (Type one, Type two, Type three) { if (RayCheck ()) { for (int i = 0; i < hitObj.GetComponent<ItemInfo> ().type.Length; i++) { if (one == hitObj.GetComponent<ItemInfo> ().type[i]) { GM.SwitchItemNum[0]++; hitObj.GetComponent<item_click> ().process1 = 1; ItemResult (true); return; } else if (two == hitObj.GetComponent<ItemInfo> ().type[i]) { GM.SwitchItemNum[1]++; hitObj.GetComponent<item_click> ().process1 = 1; ItemResult (true); return; } else if (three == hitObj.GetComponent<ItemInfo> ().type[i]) { GM.SwitchItemNum[2]++; hitObj.GetComponent<item_click> ().process1 = 1; ItemResult (true); return; } } hitObj.GetComponent<item_click> ().process2 = 1;
                ItemResult (false);
            }
        }

        bool RayCheck () {
            if (Input.GetMouseButtonDown (0)) {
                Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                RaycastHit2D hit = Physics2D.Raycast (new Vector2 (pos.x, pos.y), Vector2.zero);
                if (hit.collider != null) {
                    hitObj = hit.collider.gameObject;
                    return true;
                } else return false;
            } else return false;
        }

        void ErrorTip () {
            if (!PlayerPrefs.HasKey ("ErrorTip")) {
                if (!Errorisshow) {
                    PlayUIControl.Instant.ErrorPanelShow ();
                    PlayerPrefs.SetInt ("ErrorTip", 1);
                    Errorisshow = true;
                }
            } else {
                int i = PlayerPrefs.GetInt ("ErrorTip");
                if (!Errorisshow && i < 3) {
                    PlayUIControl.Instant.ErrorPanelShow ();
                    i = i + 1;
                    PlayerPrefs.SetInt ("ErrorTip", i);
                    Errorisshow = true;
                }
            }
        }

        void ItemResult (bool value) {
            if (value == true)
            {
                PlayUIControl.Instant.FeedBackShow (true);
                if (SM != null) {
                    SM.SoundPlay (1);
                }
                GM.AddScore (1);
            } else {
                GM.AddLife (-1);
                PlayUIControl.Instant.FeedBackShow (false);
                if (SM != null) {
                    SM.SoundPlay (2);
                }
                if (MainManager.Vibrate == true) {
                    Handheld.Vibrate ();
                }
                ErrorTip ();
            }
            hitObj.GetComponent<BoxCollider2D> ().enabled = false;
        }
    }
