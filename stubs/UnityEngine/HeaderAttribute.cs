// Stand-in for the Unity engine, not the engine: an inspector label, kept and unused.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
