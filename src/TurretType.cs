/// <summary>
/// Turret firing modes that TurretTool's unlocks push to turrets.
/// </summary>
public enum TurretType
{
    SHOT, SHOT_AND_BURST, BURST
}
