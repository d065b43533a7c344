/// <summary>
/// Turret ammunition kinds, set on turrets by TurretTool's unlocks.
/// </summary>
public enum ProjectileType
{
    BULLET, ARROW, ROCKET
}
