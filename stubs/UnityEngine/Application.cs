// Stand-in for the Unity engine, not the engine: Quit asks the host to end.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}
