// Stand-in for the Unity engine, not the engine.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force, Acceleration, Impulse, VelocityChange
    }
}
