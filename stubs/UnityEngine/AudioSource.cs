// Stand-in for the Unity engine, not the engine: plays nothing; each sound started, paused or
// stopped is reported to the host. A clip counts as playing until it is paused or stopped.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing, paused;

        public bool isPlaying => playing;

        public void Play()
        {
            playing = true;
            paused = false;
            Engine.reports.Add("play " + clip.name);
        }

        public void Pause()
        {
            if (playing)
            {
                playing = false;
                paused = true;
                Engine.reports.Add("pause " + clip.name);
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                playing = true;
                paused = false;
                Engine.reports.Add("unpause " + clip.name);
            }
        }

        public void Stop()
        {
            if (playing || paused)
            {
                playing = paused = false;
                Engine.reports.Add("stop " + clip.name);
            }
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.reports.Add("play " + clip.name + " at " + position);
        }
    }
}
