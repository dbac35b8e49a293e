/// <summary>
/// None is the first member, so it is the value of an unset WeaponState field.
/// </summary>
public enum WeaponState
{
    None,
    Fire,
    Cooldown,
    OutOfAmmo,
    Disabled
}
