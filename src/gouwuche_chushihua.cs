/*
 * Slides this object rightward into place while the game state is Pause, stopping once it reaches
 * x 0.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class gouwuche_chushihua : MonoBehaviour {
    public float gamespeed;
    public bool ismove;
    public float x;
    Game_Manager GM;
    // Use this for initialization
    void Start () {
        // GM is looked up once here, so a GameManager object carrying Game_Manager must exist by
        // Start.
        GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
        ismove = true;
    }
	
	// Update is called once per frame
	void Update () {
		if(ismove&&GM.gamestate==GameState.Pause)
		    move_initial();
    }

    public void move_initial()
    {
        // Each frame lerps toward a point x times deltaTime further right, at rate deltaTime*13,
        // with z fixed at 3.62.
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x + Time.deltaTime*x, transform.localPosition.y, 3.62f), Time.deltaTime * 13f);
        if (transform.localPosition.x >= 0.6f)
            ismove = false;
    }
}
