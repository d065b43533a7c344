/*
 * Marks a spot where a turret can be built. On mouse-over with the build tool selected and the
 * player within BuildTool's range, it turns its first child yellow and shows a turret hologram
 * with the current cost. The highlight and hologram are removed on mouse exit and when the plot is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildPlot : MonoBehaviour
{
    GameObject hologramTurret;

    public GameObject newBuildPlotPrefab;

    private void Awake()
    {
        // A plot with no child is swapped for a fresh prefab copy. Otherwise its first child,
        // which the highlight colours rely on, is reset to white.
        if (transform.childCount == 0)
        {
            Instantiate(newBuildPlotPrefab, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
        else
        {
            transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
        }
    }

    //Animation functions
    private void OnMouseEnter()
    {
        if(GameManager.instance.selectedWeapon == (int)selectedWeaponEnum.BUILD_TOOL)
        {
            // Distance is measured from the plot to the player object, against the same range
            // BuildTool uses for its raycasts.
            if (Vector3.Distance(transform.position, playerMovementScript.instance.gameObject.transform.position) <= BuildTool.instance.targetingRange)
            {
                transform.GetChild(0).GetComponent<Renderer>().material.color = Color.yellow;
                hologramTurret = Instantiate(GameManager.instance.turretHologramPrefab, transform.position, Quaternion.identity);
                // The label shows BuildTool's turretCost at hover time, so it reflects any cost
                // scaling done since.
                hologramTurret.GetComponentInChildren<Text>().text = string.Format("Cost: ${0}", BuildTool.instance.turretCost);
                AudioManager.instance.playCategoryAtPos(AudioCategory.CLICK_INTRO, transform.position);
            }
        }
    }

    private void OnMouseExit()
    {
        // The colour reset runs for any selected weapon, but the exit sound plays only with the
        // build tool.
        transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
        if(hologramTurret != null)
        {
            Destroy(hologramTurret);
        }
        if(GameManager.instance.selectedWeapon == (int)selectedWeaponEnum.BUILD_TOOL)
        {
            AudioManager.instance.playCategoryAtPos(AudioCategory.CLICK_EXIT, transform.position);
        }
    }

    /// <summary>
    /// Destroying the plot, as BuildTool does when placing a turret, also removes a hologram still
    /// on show.
    /// </summary>
    private void OnDestroy()
    {
        if(hologramTurret != null)
        {
            Destroy(hologramTurret);
        }
    }
}
