using UnityEngine;

public class test : MonoBehaviour
{
    // Start is called before the first frame update
    public float xx;
    public bool is_stop;
    public Game_Manager GM;
    private float i = 1;
    void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left at xx per second scaled by the shared gamespeed, only during Play and until
        // shouyiji_yidong sets is_stop.
        if (!is_stop   //一直朝负方向相 横向移动
            && GM.gamestate == GameState.Play)
        {
            transform.position = new Vector3(transform.position.x - xx * Time.deltaTime * GM.gamespeed, transform.position.y, transform.position.z);
        }
    }

    public void stopmove()
    {

    }
}
