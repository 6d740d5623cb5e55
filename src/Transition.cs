using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades a full-screen colour in, loads a scene, then fades it out and goes away.
/// </summary>
public class Transition : MonoBehaviour
{
    private string m_scene;
    private float m_halfTime;
    private Image m_image;
    private float m_time;
    private bool m_loaded;

    public static void LoadLevel(string scene, float duration, Color color)
    {
        GameObject fade = new GameObject("Transition");
        fade.AddComponent<Canvas>();
        Transition transition = fade.AddComponent<Transition>();
        transition.m_image = fade.AddComponent<Image>();
        transition.m_image.color = new Color(color.r, color.g, color.b, 0);
        transition.m_scene = scene;
        transition.m_halfTime = duration / 2;
        // Kept through the load, so it can fade out over the new scene.
        DontDestroyOnLoad(fade);
    }

    void Update()
    {
        m_time = Mathf.Min(m_time + Time.deltaTime, m_halfTime);
        Color color = m_image.color;
        color.a = m_loaded ? 1 - m_time / m_halfTime : m_time / m_halfTime;
        m_image.color = color;
        if (m_time >= m_halfTime)
        {
            if (m_loaded)
            {
                Destroy(gameObject);
            }
            else
            {
                SceneManager.LoadScene(m_scene);
                m_loaded = true;
                m_time = 0;
            }
        }
    }
}
