/*
 * Swaps this object's material to borderMat on Y and to noBorderMat on U.
 */
using UnityEngine;

public class CubeTest : MonoBehaviour
{
    public Material borderMat;
    public Material noBorderMat;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Y))
        {
            GetComponent<Renderer>().material = borderMat;
        }

        if (Input.GetKeyDown(KeyCode.U))
        {
            GetComponent<Renderer>().material = noBorderMat;
        }
    }
}
