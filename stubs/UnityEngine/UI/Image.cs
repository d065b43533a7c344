// Stand-in for Unity's UI, not the engine: an image is only its colour.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
