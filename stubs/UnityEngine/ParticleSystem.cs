// Stand-in for the Unity engine, not the engine: draws nothing; it keeps whether it was played.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }
}
