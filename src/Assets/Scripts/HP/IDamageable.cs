/// <summary>
/// Lets any object receive a damage amount through one call.
/// </summary>
public interface IDamageable
{
    void TakeDamage(float amount);
}
