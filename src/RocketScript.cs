/*
 * Moves a rocket straight ahead each frame. When it enters any collider not tagged
 * NoArrowCollision, it blasts everything within blastRadius: rigidbodies get an explosion force
 * and Enemy components take damage that falls with distance. It then spawns an explosion effect
 * and sound through GameManager and AudioManager and destroys itself.
 */
using UnityEngine;

public class RocketScript : MonoBehaviour
{
    public float defaultVelocity = 0.2f;

    //How long a projectile will last in the scene before being destroyed
    public int lifetime = 10;

    public float blastRadius = 3f;
    public float blastForce = 3f;

    public float damage = 30f;

    GameManager gm;

    void Awake()
    {
        // Scheduled at spawn, so a rocket that never hits anything is still removed after lifetime
        // seconds.
        Destroy(gameObject, lifetime);

        gm = GameObject.Find("Game Manager").GetComponent<GameManager>();
    }

    void Update()
    {
        // The step is per frame and not scaled by deltaTime, so speed rises with frame rate: 0.2
        // at 60 fps is 12 units per second.
        transform.Translate(Vector3.forward * defaultVelocity);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "NoArrowCollision")
        {
            Collider[] colliders = Physics.OverlapSphere(transform.position, blastRadius);

            foreach (Collider nearByObject in colliders)
            {
                Rigidbody rb = nearByObject.gameObject.GetComponent<Rigidbody>();

                if (rb != null)
                {
                    // The 200 multiplier scales the inspector value: the default 3 becomes a force
                    // of 600.
                    rb.AddExplosionForce(blastForce * 200f, transform.position, blastRadius);
                }

                Enemy enemy = nearByObject.GetComponent<Enemy>();

                if (enemy != null)
                {
                    // Distance is measured to the hit object's pivot, not to its nearest surface.
                    float distance = Vector3.Distance(transform.position, nearByObject.transform.position);

                    // Damage falls with distance: an enemy at the centre takes the full 30, one
                    // 2.5 units away takes 15.
                    enemy.TakeDamage(damage * (1 - distance/5));
                }
            }
            //Instantiate explosion
            gm.SpawnExplosionParticle(transform.position);

            AudioManager.instance.playCategoryAtPos(AudioCategory.EXPLOSIONS, transform.position);

            Destroy(gameObject);
        }

    }

}
