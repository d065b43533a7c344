using UnityEngine;

/// <summary>
/// Sits on the weapon holder, whose four children are the weapons in selectedWeaponEnum order, and
/// keeps only the selected one active; keys 1-4 pick a weapon.
/// </summary>
public class WeaponSwitching : MonoBehaviour
{
    void Start()
    {
        SelectWeapon();
    }

    void Update()
    {
        for(int x = 0; x < 4; x++)
        {
            if(Input.GetKeyDown(KeyCode.Alpha1 + x) && GameManager.instance.canSwitch && IsUnlocked(x))
            {
                GameManager.instance.selectedWeapon = x;
                SelectWeapon();
            }
        }
    }

    bool IsUnlocked(int weapon)
    {
        if(weapon == (int)selectedWeaponEnum.TURRET_TOOL)
        {
            return GameManager.instance.turretToolUnlocked;
        }
        else if(weapon == (int)selectedWeaponEnum.BOOMERANG)
        {
            return GameManager.instance.boomerangUnlocked;
        }
        else if(weapon == (int)selectedWeaponEnum.GUN)
        {
            return GameManager.instance.gunUnlocked;
        }
        return true;
    }

    void SelectWeapon()
    {
        for(int x = 0; x < transform.childCount; x++)
        {
            transform.GetChild(x).gameObject.SetActive(x == GameManager.instance.selectedWeapon);
        }
    }
}
