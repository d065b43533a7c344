// Stand-in for the Unity engine, not the engine: errors go to standard error and to the host.
namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            System.Console.Error.WriteLine(message);
            Engine.reports.Add("error: " + message);
        }
    }
}
