// Stand-in for the Unity engine, not the engine: a sound with a name and a length; the host makes
// blank placeholders.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }
}
