/*
 * Moves a bullet forward every frame and pushes any rigidbody it touches, except on colliders
 * tagged "NoArrowCollision". Enemies also take damage. The bullet's parent object is destroyed
 * after lifetime seconds.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public float defaultVelocity = 10f;
    public int lifetime = 10;
    public float forceApplied = 30f;
    public float damage = 10f;

    private void Awake()
    {
        // The bullet needs a parent, since the whole parent object is scheduled for destruction
        // after lifetime seconds.
        Destroy(transform.parent.gameObject, lifetime);
    }

    private void Update()
    {
        // Moves defaultVelocity units per frame, not per second, so speed rises with frame rate.
        transform.Translate(Vector3.forward * defaultVelocity);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != "NoArrowCollision")
        {
            Rigidbody rb = other.GetComponent<Rigidbody>();
            if(rb != null)
            {
                rb.AddForce(transform.forward * forceApplied);
            }
        }
        // The enemy check is separate from the tag filter above, and the bullet is not destroyed
        // on hit.
        if (other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().TakeDamage(damage);
        }
    }
}
