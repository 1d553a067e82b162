// Stand-in for Unity's UI package (not Unity's code): texts, images and buttons hold what they
// show; the start's show command prints it.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        // The Image on the button's object.
        public Image image => GetComponent<Image>();
    }
}
