// Stand-in for Unity's UI, event system and scene management namespaces (not the engine itself):
// the widgets hold their colour and text; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Present for the scripts' using directive; the host calls the handlers itself.</summary>
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Present for the scripts' using directive; scenes load through Application.LoadLevel.</summary>
    public static class SceneManager
    {
    }
}
