using UnityEngine;

/// <summary>
/// A popup that grows from zero scale to full scale when opened.
/// </summary>
public class Popup : MonoBehaviour
{
    private const float OpenTime = 0.25f;

    private bool m_opening;
    private float m_time;

    public void Open()
    {
        m_opening = true;
        m_time = 0;
    }

    void Update()
    {
        if (m_opening)
        {
            m_time = Mathf.Min(m_time + Time.deltaTime, OpenTime);
            float scale = m_time / OpenTime;
            transform.localScale = new Vector3(scale, scale, scale);
            m_opening = m_time < OpenTime;
        }
    }
}
