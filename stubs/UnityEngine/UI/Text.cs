// Stand-in for Unity's UI, not the engine: the host shows each active, enabled Text.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
