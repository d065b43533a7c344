using UnityEngine;

/// <summary>
/// Keeps the turret upgrades bought in the shop and hands them to every turret, so turrets built
/// later fire the same.
/// </summary>
public class TurretTool : MonoBehaviour
{
    public static TurretTool instance;
    public ProjectileType projectileType;
    public TurretType turretType;

    void Awake()
    {
        if(instance != null)
        {
            Debug.LogError("More than 1 TurretTool in scene!");
            return;
        }

        instance = this;
    }

    void Start()
    {
        // Like TargetingGun's target, the upgrades are pushed every 2 s to reach new turrets.
        InvokeRepeating("UpdateTurrets", 0f, 2f);
    }

    public void UnlockArrows()
    {
        projectileType = ProjectileType.ARROW;
        UpdateTurrets();
    }

    public void UnlockRockets()
    {
        projectileType = ProjectileType.ROCKET;
        UpdateTurrets();
    }

    public void UnlockSemiBurst()
    {
        turretType = TurretType.SHOT_AND_BURST;
        UpdateTurrets();
    }

    public void UnlockBurst()
    {
        turretType = TurretType.BURST;
        UpdateTurrets();
    }

    void UpdateTurrets()
    {
        foreach(TurretScript turret in FindObjectsOfType<TurretScript>())
        {
            turret.ChangeAmmoType(projectileType);
            turret.turretType = turretType;
        }
    }
}
