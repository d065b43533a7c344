/*
 * Applies the effect of a bought item by its Purchases value. Unlocks go to TurretTool, while
 * pistol upgrades are written straight onto the shoot_reload singleton. It keeps no state besides
 * instance; payment is handled by the caller, which is ShopItem.AttemptPurchase.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public static Shop instance;

    void Awake()
    {
        // Only the first Shop registers; a duplicate logs an error and can't be reached through
        // instance.
        if(instance != null)
        {
            Debug.LogError("More than 1 Shop in scene!");
            return;
        }

        instance = this;
    }

    public void Purchase(Purchases thingBought)
    {
        if(thingBought == Purchases.ARROWS)
        {
            TurretTool.instance.UnlockArrows();
        }
        if (thingBought == Purchases.ROCKETS)
        {
            TurretTool.instance.UnlockRockets();
        }

        if(thingBought == Purchases.SEMIBURST)
        {
            TurretTool.instance.UnlockSemiBurst();
        }
        if (thingBought == Purchases.BURST)
        {
            TurretTool.instance.UnlockBurst();
        }

        // Pistol upgrades add to the current value, so they stack: a 15-round magazine becomes 21,
        // then 27.
        if(thingBought == Purchases.PISTOL_CAP)
        {
            shoot_reload.instance.bulletsPerMag = shoot_reload.instance.bulletsPerMag + 6;
        }

        if(thingBought == Purchases.PISTOL_DMG)
        {
            shoot_reload.instance.damage = shoot_reload.instance.damage + 3;
        }

        if(thingBought == Purchases.PISTOL_AUTO)
        {
            shoot_reload.instance.fullAuto = true;
            // A lower fireRate means a shorter gap between shots: the default 0.5 s becomes 0.4 s.
            shoot_reload.instance.fireRate = shoot_reload.instance.fireRate - 0.1f;
        }
    }
}
