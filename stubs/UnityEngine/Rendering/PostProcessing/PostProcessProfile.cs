// Stand-in for Unity's post-processing, not the engine: a list of effect settings.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessProfile
    {
        public List<object> settings = new List<object>();

        public bool TryGetSettings<T>(out T outSetting) where T : class
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }
}
