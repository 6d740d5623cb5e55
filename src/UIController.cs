using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Shows and hides a panel. onShow holds what the panel's show animation fires.
/// </summary>
public class UIController : MonoBehaviour
{
    public UnityEvent onShow = new UnityEvent();

    public void Show()
    {
        gameObject.SetActive(true);
        onShow.Invoke();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
