// Stand-in for the Unity engine, not the engine: an inspector mark, kept and unused.
namespace UnityEngine
{
    public class HideInInspectorAttribute : System.Attribute
    {
    }
}
