/*
 * Destroys any object whose collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TheVoid : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        Destroy(other.gameObject);
    }
}
