/*
 * Every 0.08 seconds, polls GameManager's selected weapon to colour the first four hotbar slots
 * and show the weapon's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hotbar : MonoBehaviour
{
    public Color selectedColour;
    public Text selectedObjectName;

    void Start()
    {
        //takes feed from GameManger
        InvokeRepeating("updateSlotColours", 0f, 0.08f);
    }

    void updateSlotColours()
    {
        // Expects at least four child slots, and a selected weapon index that is a valid child
        // index.
        for(int x = 0; x < 4; x++)
        {
            // Comparing the child transforms gives the selected colour only to the slot at the
            // selected index.
            if (transform.GetChild(GameManager.instance.selectedWeapon) == transform.GetChild(x))
            {
                transform.GetChild(x).GetComponent<Image>().color = selectedColour;
            }
            else
            {
                transform.GetChild(x).GetComponent<Image>().color = Color.white;
            }
        }

        // Any index that matches no weapon shows "Unknown".
        if (GameManager.instance.selectedWeapon == (int)selectedWeaponEnum.TURRET_TOOL)
        {
            selectedObjectName.text = "Turret Tool";
        }
        else if (GameManager.instance.selectedWeapon == (int)selectedWeaponEnum.BOOMERANG)
        {
            selectedObjectName.text = "Boomerang";
        }
        else if (GameManager.instance.selectedWeapon == (int)selectedWeaponEnum.BUILD_TOOL)
        {
            selectedObjectName.text = "Build Tool";
        }
        else if (GameManager.instance.selectedWeapon == (int)selectedWeaponEnum.GUN)
        {
            selectedObjectName.text = "Gun";
        }
        else
        {
            selectedObjectName.text = "Unknown";
        }
    }
}
