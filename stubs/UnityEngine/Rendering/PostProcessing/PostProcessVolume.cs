// Stand-in for Unity's post-processing, not the engine: draws nothing; keeps its profile.
namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : Behaviour
    {
        public PostProcessProfile profile;
    }
}
