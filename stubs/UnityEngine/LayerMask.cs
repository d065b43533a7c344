// Stand-in for the Unity engine, not the engine: masks from the layer names the host sets.
namespace UnityEngine
{
    public static class LayerMask
    {
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            for (int i = 0; i < 32; i++)
            {
                if (System.Array.IndexOf(layerNames, Engine.layers[i]) >= 0)
                {
                    mask |= 1 << i;
                }
            }
            return mask;
        }
    }
}
