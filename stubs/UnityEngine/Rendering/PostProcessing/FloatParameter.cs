// Stand-in for Unity's post-processing, not the engine.
namespace UnityEngine.Rendering.PostProcessing
{
    public class FloatParameter
    {
        public float value;
    }
}
