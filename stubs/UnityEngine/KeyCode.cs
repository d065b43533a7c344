// Stand-in for the Unity engine, not the engine: the keys the scripts and the host name.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space, LeftShift, Escape, Alpha1, Alpha2, Alpha3, Alpha4, A, D, E, K, R, S, U, W, Y,
        UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1
    }
}
