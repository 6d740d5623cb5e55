using UnityEngine;

public class cheeck_end : MonoBehaviour {
    public shouyiji_yidong sy;
    public bool isdone = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<ItemInfo>() )
        {
            // Only the item flagged islast, the third-row cell of the last column, sets ismove2.
            if(collision.GetComponent<ItemInfo>().islast)
                sy.GetComponent<shouyiji_yidong>().ismove2 = true;
        }
             
    }
}
