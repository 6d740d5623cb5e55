using UnityEngine;

public class StartGamePopupOpener : PopupOpener
{
	public int starsObtained;

	// We're overriding the base version from PopupOpener.cs
	// to include SetAchievedStars.
	public override void OpenPopup()
	{
		GameObject popup = Instantiate(popupPrefab);
		popup.SetActive(true);
		popup.transform.localScale = Vector3.zero;
		popup.transform.SetParent(m_canvas.transform, false);
		// The prefab must carry a StartGamePopup; stars are applied only after Open.
		StartGamePopup tempPopup = popup.GetComponent<StartGamePopup>();
		tempPopup.Open();
		tempPopup.SetAchievedStars(starsObtained);
	}
}
