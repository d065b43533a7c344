using UnityEngine;

public class TurretBaseScript : MonoBehaviour
{
    public Transform turretBarrel;

    private void Update()
    {
        // Takes the barrel's yaw, keeping the base's own pitch and roll.
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, turretBarrel.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);   
    }
}
