using UnityEngine;

public class TurretBaseScript : MonoBehaviour
{
    public Transform turretBarrel;

    private void Update()
    {
        // Copies only the barrel's quaternion y component, not a full yaw angle, keeping the
        // base's own x, z and w.
        transform.rotation = new Quaternion(transform.rotation.x, turretBarrel.rotation.y, transform.rotation.z, transform.rotation.w);   
    }
}
