// Stand-in for the Unity engine, not the engine: a box that moves axis by axis and stops at the
// surface of any solid collider in its way.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Moves a box each axis in turn up to colliders and returns nothing, unlike Unity's capsule,
    /// which climbs steps and returns CollisionFlags.
    /// </summary>
    public class CharacterController : Collider
    {
        public Vector3 velocity;

        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            for (int axis = 0; axis < 3; axis++)
            {
                float d = motion[axis];
                Bounds(out Vector3 min, out Vector3 max);
                foreach (Collider c in Physics.Colliders().Where(c => c != this && !c.isTrigger))
                {
                    c.Bounds(out Vector3 cmin, out Vector3 cmax);
                    if (!Physics.Overlap(min, max, cmin, cmax, axis))
                    {
                        continue;
                    }
                    if (d > 0 && max[axis] <= cmin[axis] + Physics.Skin)
                    {
                        d = Math.Min(d, cmin[axis] - max[axis]);
                    }
                    else if (d < 0 && min[axis] >= cmax[axis] - Physics.Skin)
                    {
                        d = Math.Max(d, cmax[axis] - min[axis]);
                    }
                }
                Vector3 p = transform.position;
                p[axis] += d;
                transform.position = p;
            }
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
        }
    }
}
