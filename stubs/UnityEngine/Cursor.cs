// Stand-in for the Unity engine, not the engine: the mouse cursor's state.
namespace UnityEngine
{
    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }
}
