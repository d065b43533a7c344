/*
 * Turns the object every 0.1 seconds so its forward axis points at the main camera.
 */
using UnityEngine;

public class FaceCamera : MonoBehaviour
{
    private void Awake()
    {
        InvokeRepeating("FaceTowardCamera", 0f, 0.1f);
    }

    void FaceTowardCamera()
    {
        transform.forward = Camera.main.transform.position - transform.position;
    }


}
