// Stand-in for the Unity engine, not the engine: rays and overlaps against box colliders, bodies
// moved each frame, OnTriggerEnter when two colliders start to overlap, and the mouse-over
// messages along the main camera's forward.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        internal const float Skin = 1e-4f;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Collider pointed;

        internal static Collider[] Colliders()
        {
            return Object.FindObjectsOfType<Collider>();
        }

        /// <summary>True when the boxes overlap on every axis but the one skipped (-1 skips none).</summary>
        internal static bool Overlap(Vector3 min, Vector3 max, Vector3 cmin, Vector3 cmax, int skip = -1)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i != skip && (min[i] >= cmax[i] - Skin || cmin[i] >= max[i] - Skin))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            // Every layer is tested, including Ignore Raycast, unlike Unity, whose default mask
            // skips that layer.
            foreach (Collider c in Colliders())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                float enter = 0, exit = Mathf.Infinity;
                int axis = -1;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f)
                    {
                        exit = origin[i] < min[i] || origin[i] > max[i] ? -1 : exit;
                        continue;
                    }
                    float a = (min[i] - origin[i]) / d[i], b = (max[i] - origin[i]) / d[i];
                    if (Math.Min(a, b) > enter)
                    {
                        enter = Math.Min(a, b);
                        axis = i;
                    }
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (axis >= 0 && enter <= exit && enter <= maxDistance && (hitInfo.collider == null || enter < hitInfo.distance))
                {
                    Vector3 normal = Vector3.zero;
                    normal[axis] = -Math.Sign(d[axis]);
                    hitInfo = new RaycastHit { point = origin + d * enter, normal = normal, distance = enter, collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c =>
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                Vector3 nearest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(position, nearest) <= radius;
            }).ToArray();
        }

        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
        {
            // The orientation argument is ignored, so the box stays axis-aligned, unlike Unity,
            // which turns the box by it.
            return Colliders().Any(c =>
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                return (layerMask & 1 << c.gameObject.layer) != 0 && Overlap(center - halfExtents, center + halfExtents, min, max);
            });
        }

        internal static void Clear()
        {
            touching.Clear();
            pointed = null;
        }

        internal static void Step()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
            {
                if (body.useGravity)
                {
                    body.velocity += gravity * Time.deltaTime;
                }
                body.transform.position += body.velocity * Time.deltaTime;
            }
            Collider[] all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && (IsBody(a) || IsBody(b)) && Overlaps(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            // Only entering is reported; Unity also sends OnTriggerStay and OnTriggerExit, and
            // this stub sends neither.
            List<(Collider, Collider)> entered = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach ((Collider a, Collider b) in entered)
            {
                Tell(a, "OnTriggerEnter", b);
                Tell(b, "OnTriggerEnter", a);
            }
            Camera camera = Camera.main;
            Collider hit = camera != null && Raycast(camera.transform.position, camera.transform.forward, out RaycastHit h) ? h.collider : null;
            if (hit != pointed)
            {
                if (pointed != null)
                {
                    Tell(pointed, "OnMouseExit", null);
                }
                pointed = hit;
                if (hit != null)
                {
                    Tell(hit, "OnMouseEnter", null);
                }
            }
        }

        static bool IsBody(Collider c)
        {
            return c is CharacterController || c.GetComponent<Rigidbody>() != null;
        }

        static bool Overlaps(Collider a, Collider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return Overlap(amin, amax, bmin, bmax);
        }

        static void Tell(Collider c, string message, Collider other)
        {
            c.gameObject.Behaviours().ForEach(b => Engine.Send(b, message, other));
        }
    }
}
