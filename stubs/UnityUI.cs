// Stand-in for the Unity engine's UI components that src/ calls (UnityEngine.UI); no renderer is
// rebuilt, so each keeps what the scripts set for the host to read.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(0f, 0f, 0f, 1f);
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
