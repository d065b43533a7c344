/*
 * Places and removes turrets by raycasting from interactFrom on mouse clicks. A left click on a
 * build plot charges turretCost and swaps the plot for a turret. A right click on a turret refunds
 * half the cost and swaps it back for a plot. It keeps a single static instance, and in Start it
 * scales the turret cost to the difficulty and records it in GameManager as the base for later
 * cost scaling.
 */
using UnityEngine;

public class BuildTool : MonoBehaviour
{
    public GameObject objectToPlace, turretPrefab, interactFrom, plotPrefab;
    public Color plotHighlightColour, defaultPlotColour;
    public string buildPlotTag = "BuildPlot", turretTag = "Turret";
    public float targetingRange = 100000f;
    public int turretCost = 150;
    public static BuildTool instance;

    /// <summary>
    /// Start runs after every Awake, so GameManager.instance is set by then. A cost of 150 at a 1.5
    /// factor becomes 225.
    /// </summary>
    private void Start()
    {
        if(objectToPlace == null)
        {
            objectToPlace = turretPrefab;
        }
        turretCost = GameManager.instance.ScaleIntToDifficulty(turretCost);
        GameManager.instance.defaultTurretCost = turretCost;
    }

    private void Awake()
    {
        // A second BuildTool logs an error and does not replace the instance, but it still runs
        // its own Start and Update.
        if(instance != null)
        {
            Debug.LogError("More than 1 BuildTool in scene!");
            return;
        }

        instance = this;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            //Attempts to place a turret on a build plot
            RaycastHit rayHit;
            if(Physics.Raycast(interactFrom.transform.position, interactFrom.transform.forward, out rayHit, targetingRange))
            {
                if(rayHit.collider.tag == buildPlotTag)
                {
                    // Without enough money the click does nothing and nothing is deducted.
                    if(EconomyManager.instance.money >= turretCost)
                    {
                        EconomyManager.instance.money -= turretCost;
                        Instantiate(objectToPlace, rayHit.collider.transform.position, Quaternion.identity);
                        AudioManager.instance.playCategoryAtPos(AudioCategory.PLACE_TURRET_CLICK, rayHit.collider.transform.position);
                        // The plot is destroyed after its position has been used for the new
                        // turret and the sound.
                        Destroy(rayHit.collider.gameObject);
                    }
                }
            }
        }
        // Both buttons are checked in the same frame, so pressing both together can place and
        // remove on one Update.
        if(Input.GetMouseButtonDown(1))
        {
            //Attempts to remove a turret and replace it with a build plot
            RaycastHit rayHit;
            if(Physics.Raycast(interactFrom.transform.position, interactFrom.transform.forward, out rayHit, targetingRange))
            {
                if(rayHit.collider.tag == turretTag)
                {
                    // Integer division rounds the refund down, so a cost of 225 returns 112.
                    EconomyManager.instance.money += turretCost / 2;
                    Instantiate(plotPrefab, rayHit.collider.transform.position, Quaternion.identity);
                    AudioManager.instance.playCategoryAtPos(AudioCategory.REMOVE_TURRET_POP, rayHit.collider.transform.position);
                    Destroy(rayHit.collider.gameObject);
                }
            }
        }
    }
}
