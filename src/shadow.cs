using UnityEngine;

public class shadow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.28f);
    }

    // Update is called once per frame
    void Update()
    {
        // The shadow is hidden once the parent drops below y -0.7, otherwise it is black at 0.28
        // alpha.
        if (transform.parent.position.y < -0.7f)
         {
            GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        }
         else 
         {
            GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.28f);
        }
        shadowmove();
    }

    private void shadowmove()
    {
        // E.g. parent at (2, 1) puts the shadow at (2.098, 1.05). y is capped at 100, and z is -1.
        transform.position = new Vector3(transform.parent.position.x*1.03f+0.038f, Mathf.Min(100f,(transform.parent.position.y*1.05f)), -1);
    }
}
