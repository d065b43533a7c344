// Stand-in for the Unity engine, not the engine: every collider is a box, scaled with its object
// and turned with nothing (axis-aligned in the world).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(s, center);
            Vector3 half = Vector3.Scale(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), size) * 0.5f;
            min = c - half;
            max = c + half;
        }
    }
}
