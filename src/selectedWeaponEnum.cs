/// <summary>
/// Weapon slots, whose values are WeaponSwitching's child indexes and keys 1 to 4.
/// </summary>
public enum selectedWeaponEnum
{
    TURRET_TOOL, BOOMERANG, BUILD_TOOL, GUN
}
