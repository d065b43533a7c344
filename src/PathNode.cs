using UnityEngine;

public class PathNode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Nodes stay in the scene for their positions but are hidden once play starts.
        GetComponent<Renderer>().enabled = false;
    }
}
