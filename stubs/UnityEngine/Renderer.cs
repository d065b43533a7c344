// Stand-in for the Unity engine, not the engine: draws nothing. Reading material gives this
// renderer its own copy, so a copied object does not tint the original's.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        [NonSerialized]
        bool own;

        public Material material
        {
            get
            {
                if (!own && shared != null)
                {
                    shared = new Material(shared);
                }
                own = true;
                return shared;
            }
            set
            {
                shared = value;
                own = true;
            }
        }
    }
}
