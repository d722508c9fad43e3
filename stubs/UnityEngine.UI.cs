// Stand-in for Unity's UI package: Text and Image keep their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
