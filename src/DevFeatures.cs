using UnityEngine;

/// <summary>
/// Only caches the turret script and GameManager at start; Update does nothing.
/// </summary>
public class DevFeatures : MonoBehaviour
{
    public float placementRange = 150f;
    public GameObject interactFrom, turretBarrel, targetObject;
    TurretScript turretScript;
    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        turretScript = turretBarrel.GetComponent<TurretScript>();
        gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
