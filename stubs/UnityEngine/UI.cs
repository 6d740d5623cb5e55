// Stand-in for Unity's UI, event and scene modules, not Unity's code: the members that the game's
// scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; }
        public Color color { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1);
        public int fontSize { get; set; } = 14;
    }

    public class Slider : MonoBehaviour
    {
        float m_value;

        public float value
        {
            get { return m_value; }
            set { m_value = System.Math.Clamp(value, 0, 1); }
        }
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Player.sceneToLoad = sceneName;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
