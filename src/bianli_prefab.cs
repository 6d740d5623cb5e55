/*
 * Loads every GameObject under the Resources path prefabs1 and replaces
 * ItemPrefabs.Instant.ItemPrefab with a new array holding them in load order.
 */
using UnityEngine;

public class bianli_prefab : MonoBehaviour {
    GameObject[] prefabs;
    // Use this for initialization
    void Start () {
        prefabs = Resources.LoadAll<GameObject>("prefabs1");
        ItemPrefabs.Instant.ItemPrefab = new GameObject[prefabs.Length];
        for(int i=0;i<prefabs.Length;++i)
        {
            ItemPrefabs.Instant.ItemPrefab[i] = prefabs[i];
        }
    }

}
