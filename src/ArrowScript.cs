/*
 * Gives the arrow one forward push when it spawns. On its first trigger contact with anything not
 * tagged "NoArrowCollision", it leaves a static arrow copy at the same pose, removes itself and
 * damages enemies. The copy is parented to the hit object unless that object is on layer 10, in
 * which case it stays free in the world.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
    public float velocity = 1f;
    public float damage = 15f;
    private Rigidbody rb;
    public GameObject staticArrow;
    public Vector3 COMOffset;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.centerOfMass = COMOffset;
        // An impulse changes momentum instantly, so the arrow gets a single kick along its own z
        // axis and then flies under physics alone.
        rb.AddRelativeForce(new Vector3(0, 0, velocity), ForceMode.Impulse);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag != "NoArrowCollision")
        {
            if (other.gameObject.layer != 10)
            {
                GameObject stuckArrow = Instantiate(staticArrow, transform.position, transform.rotation, other.transform);
                //Fix child scale
                Vector3 currentScale = stuckArrow.transform.localScale;
                // Dividing by the parent's scale keeps the stuck arrow's original size under a
                // scaled parent. A 1,1,1 arrow under a parent scaled 2,1,4 gets local scale
                // 0.5,1,0.25.
                currentScale.x /= stuckArrow.transform.parent.localScale.x;
                currentScale.y /= stuckArrow.transform.parent.localScale.y;
                currentScale.z /= stuckArrow.transform.parent.localScale.z;
                stuckArrow.transform.parent = other.transform;
                stuckArrow.transform.localScale = currentScale;
            }
            else
            {
                Instantiate(staticArrow, transform.position, transform.rotation);
            }

            Destroy(this.gameObject);
        }
        // Damage is applied even after Destroy, because Unity removes the arrow only at the end of
        // the frame.
        if(other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().TakeDamage(damage);
        }
    }
}
