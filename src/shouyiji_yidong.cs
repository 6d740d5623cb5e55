/*
 * Moves this object leftwards at a speed scaled by GM.gamespeed, in two flag-driven phases. The
 * flags form a sequence: ismove runs phase one, ismove2 runs phase two, isdone fires the ending
 * once, and starttimer then counts 2.5 seconds before calling GM.GameOver. Phase one clears only
 * its own flag and does not start phase two. Movement and the speed ramp only advance while the
 * game state is Play.
 */
using UnityEngine;

public class shouyiji_yidong : MonoBehaviour
{
    //初始位置移动
    public bool ismove;
    public bool ismove2;
    public float x;
    public bool isdone;
    public test test_;

    public Game_Manager GM;
    private SoundManager SM;
    private AudioSource AS;
    private float t ;
    bool starttimer;
    public float xx;
    public GameObject ItemEndFX;
    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<Game_Manager>();
        SM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        AS = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        //初始位置移动
        if (ismove)
        {
            move_initial();
        }
        if (ismove2)
        {
            move_initial_part2();
        }
        //初始位置移动结束

        if (isdone)
        {
            // Stops the separately moving test object. isdone is cleared at the end of this block,
            // so the sound, the effect and the timer start happen in a single frame.
            test_.GetComponent<test>().is_stop = true;   //在移动结束时 打断移动
            if(SM != null)
                SM.SoundPlay(3);
            starttimer = true;
            ItemEndAnim();
            isdone = false;
        }
        if (starttimer)
        { 
            if (Timer(2.5f))    // 间隔时间自定义
            {
                GM.GameOver();
            }
        }

    }

    //初始位置移动
    public void move_initial()
    {
        if (GM.gamestate == GameState.Play)
        {
            transform.position = new Vector3(transform.position.x - xx * Time.deltaTime * GM.gamespeed, transform.position.y, transform.position.z);
            if (transform.localPosition.x <= 3.0f)
            {
                ismove = false;
            }
        }
    }
    public void move_initial_part2()
    {
        if (GM.gamestate == GameState.Play)
        {
            transform.position = new Vector3(transform.position.x - xx * Time.deltaTime * GM.gamespeed, transform.position.y, transform.position.z);
            // Raises the speed by 0.12 per second until it reaches 1.5, for example about 4.2
            // seconds starting from 1.0. The last frame can overshoot slightly.
            if (GM.gamespeed < 1.5f)      //自定义速度 例：1.7f
            {
                GM.gamespeed = GM.gamespeed +Time.deltaTime*0.12f;  //自定义加速度 例：Time.deltaTime * 0.1f
            }
            if (transform.localPosition.x <= -8.4f)
            {
                ismove2 = false;
                isdone = true;
            }
        }
    }
    //计时器
    bool Timer(float time)
    {
        bool temp = false;

        t = t + Time.deltaTime;

        // On reaching the interval, the timer resets and clears starttimer, so GameOver is called
        // only once.
        if (t >= time) //time为间隔时间
        {
            t = 0;
            starttimer = false;
            temp = true;
        }
        return temp;
    }
    private void ItemEndAnim()
    {
        
        foreach (Transform item in GameObject.Find("itempanel").transform)
        {
            // Every child of the object named "itempanel" must carry an item_click component.
            item.gameObject.GetComponent<item_click>().process1 = 6;
        }
        ItemEndFX.GetComponent<ParticleSystem>().Play();

    }
}
