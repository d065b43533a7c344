// Stand-in for the Unity engine, not the engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }
}
