/*
 * Removes its object timeAlive seconds after it starts.
 */
using UnityEngine;

public class StaticArrow : MonoBehaviour
{
    public int timeAlive = 20;

    void Start()
    {
        Destroy(this.gameObject, timeAlive);
    }
}
