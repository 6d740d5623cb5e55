using UnityEngine;
using UnityEngine.UI;

/* This is a simple class to handle swapping between from 
 * a "enabled" sprite to a "disabled" sprite for music/sound buttons.
 */

public class SpriteSwapper : MonoBehaviour
{
    public Sprite enabledSprite;
    public Sprite disabledSprite;

    private Image m_image;		// where we're rendering
    /// <summary>
    /// Starts true, so the first SwapSprite shows disabledSprite; each later call alternates.
    /// </summary>
    private bool m_swapped = true;

    public void Awake()
    {
        // Needs an Image on the same GameObject.
        m_image = GetComponent<Image>();
    }

    public void SwapSprite()
    {
        if (m_swapped)
        {
            m_swapped = false;
            m_image.sprite = disabledSprite;
        }
        else
        {
            m_swapped = true;
            m_image.sprite = enabledSprite;
        }
    }
}
