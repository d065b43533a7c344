// Stand-in for the Unity engine, not the engine: a body that falls and moves by its velocity each
// frame unless kinematic. There is no solver: it passes through what it meets.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 centerOfMass;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic)
            {
                return;
            }
            if (mode == ForceMode.Force || mode == ForceMode.Impulse)
            {
                force /= mass;
            }
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
            {
                force *= Time.deltaTime;
            }
            velocity += force;
        }

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            AddForce(transform.rotation * force, mode);
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float falloff = explosionRadius > 0 ? 1f - away.magnitude / explosionRadius : 1f;
            if (falloff > 0)
            {
                AddForce(away.normalized * explosionForce * falloff);
            }
        }
    }
}
