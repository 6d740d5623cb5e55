using UnityEngine;

/// <summary>
/// Opens a prefab popup under the scene canvas, starting at zero scale.
/// </summary>
public class PopupOpener : MonoBehaviour
{
    public GameObject popupPrefab; 	// Unity => Prefab UI component

    protected Canvas m_canvas;
    protected void Start()
    {
        // Needs an object named "Canvas" in the scene, and OpenPopup relies on Start having run
        // first.
        m_canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
    }

    // It's virtual so we can override it with StartGamePopupOpener.cs,
    // which will have different behaviour for different-type popups
    public virtual void OpenPopup()
    {
        GameObject popup = Instantiate(popupPrefab);
        popup.SetActive(true);
        popup.transform.localScale = Vector3.zero;
        // False keeps the zero scale and local position relative to the canvas.
        popup.transform.SetParent(m_canvas.transform, false);
        popup.GetComponent<Popup>().Open();
    }
}
