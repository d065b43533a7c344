// Stand-in for Unity's post-processing, not the engine: the bloom effect's intensity.
namespace UnityEngine.Rendering.PostProcessing
{
    public class Bloom
    {
        public FloatParameter intensity = new FloatParameter();
    }
}
