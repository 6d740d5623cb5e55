/*
 * Plays audio clips by index through one AudioSource that survives scene loads. It only sounds
 * while MainManager.Music is on, though the clip is assigned either way.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource AS;
    public AudioClip[] clip;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SoundPlay(int i)
    {
        AS.clip = clip[i];
        if (MainManager.Music)
        {
            AS.Play();
        }
    }
}
