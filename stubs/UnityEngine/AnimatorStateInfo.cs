// Stand-in for the Unity engine, not the engine.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string name;

        public bool IsName(string name)
        {
            return name == this.name;
        }
    }
}
