/*
 * Lets the player pick one target for every turret. A left click raycasts from interactFrom and
 * stores the hit object in GameManager as both the turret target and the highlight; a right click
 * clears both. Each change, and a repeat every two seconds, copies the stored target to every
 * TurretScript as its mainTarget.
 */
using UnityEngine;

public class TargetingGun : MonoBehaviour
{
    GameManager gm;

    public float targetingRange = 100f;
    public GameObject interactFrom;

    void Start()
    {
        gm = FindObjectOfType<GameManager>();

        // The repeat also reaches turrets placed after the last click.
        InvokeRepeating("UpdateTurretTargets", 0f, 2f);
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(interactFrom.transform.position, interactFrom.transform.forward, out hit, targetingRange))
            {
                // Any collider hit becomes the target, not only enemies.
                gm.turretTarget = hit.collider.gameObject;
                UpdateTurretTargets();
                gm.objectToHighlight = hit.collider.gameObject;
            }
        }

        if (Input.GetMouseButtonDown(1))
        {
            gm.turretTarget = null;
            UpdateTurretTargets();
            gm.objectToHighlight = null;
        }
    }

    void UpdateTurretTargets()
    {
        TurretScript[] allTurrets = FindObjectsOfType<TurretScript>();

        foreach(TurretScript turret in allTurrets)
        {
            if(gm.turretTarget != null)
            {
                turret.mainTarget = gm.turretTarget.transform;
            }
            else
            {
                turret.mainTarget = null;
            }
        }
    }
}
