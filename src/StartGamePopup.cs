using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup that shows the stars achieved: the first ones lit, the rest dimmed.
/// </summary>
public class StartGamePopup : Popup
{
    public Image[] stars;

    public void SetAchievedStars(int starsObtained)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < starsObtained)
                stars[i].color = new Color(0.99f, 0.84f, 0.0f, 1);
            else
                stars[i].color = new Color(0.38f, 0.38f, 0.38f, 1);
        }
    }
}
