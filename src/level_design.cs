/*
 * Sorts the item prefabs into those that satisfy the current level and those that do not.
 * level_init runs three steps in a fixed order. First, item_isture_check reads the GameManager's
 * level, takes its three conditions from LevelConfigure, and sets ItemInfo.ischeck on each prefab
 * to true when any of its types equals any condition. Next, pre_wakeng counts flagged and
 * unflagged prefabs into true_number and false_number and sizes temper_item_true and
 * temper_item_false from those counts. Finally, wakeng copies the prefabs into the two arrays in
 * prefab order. The item array is allocated at the prefab count, and its length bounds the later
 * loops.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; public class level_design : MonoBehaviour { public GameObject[] item; public GameObject[] temper_item_true, temper_item_false; public int true_number; public int false_number; int j; void Start () { } void Update () { } public void level_init () { item_isture_check (); pre_wakeng (); wakeng (); } public void item_isture_check () { int n = ItemPrefabs.Instant.ItemPrefab.Length; item = new GameObject[n]; Game_Manager gm = GameObject.Find ("GameManager").GetComponent<Game_Manager> (); Type[] isture = new Type[3]; isture[0] = LevelConfigure.Instant.Levelcondition_1[gm.Level]; isture[1] = LevelConfigure.Instant.Levelcondition_2[gm.Level]; isture[2] = LevelConfigure.Instant.Levelcondition_3[gm.Level]; for (int m = 0; m < n; m++) { ItemPrefabs.Instant.ItemPrefab[m].GetComponent<ItemInfo> ().ischeck = false; } for (int k = 0; k < n; k++) { for (j = 0; j < ItemPrefabs.Instant.ItemPrefab[k].GetComponent<ItemInfo> ().type.Length; j++) { if (ItemPrefabs.Instant.ItemPrefab[k].GetComponent<ItemInfo> ().type[j] == isture[0] || ItemPrefabs.Instant.ItemPrefab[k].GetComponent<ItemInfo> ().type[j] == isture[1] || ItemPrefabs.Instant.ItemPrefab[k].GetComponent<ItemInfo> ().type[j] == isture[2]) { ItemPrefabs.Instant.ItemPrefab[k].GetComponent<ItemInfo> ().ischeck = true; break; } else { ItemPrefabs.Instant.ItemPrefab[k].GetComponent<ItemInfo> ().ischeck = false; } } } } public void pre_wakeng () { for (int i = 0; i < item.Length; i++) { if (ItemPrefabs.Instant.ItemPrefab[i].GetComponent<ItemInfo> ().ischeck == true)
                    true_number++;
                else false_number++;
                temper_item_true = new GameObject[true_number];
                temper_item_false = new GameObject[false_number];
            }
        }
        public void wakeng () {
            int temper_index = 0;
            int temper_index_1 = 0;
            for (int i = 0; i < item.Length; i++) {
                if (ItemPrefabs.Instant.ItemPrefab[i].GetComponent<ItemInfo> ().ischeck) {
                    temper_item_true[temper_index] = ItemPrefabs.Instant.ItemPrefab[i];
                    temper_index = temper_index + 1;
                } else {
                    temper_item_false[temper_index_1] = ItemPrefabs.Instant.ItemPrefab[i];
                    temper_index_1 = temper_index_1 + 1;
                }
            }
        }
    }
