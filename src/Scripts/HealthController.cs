/*
 * Sets health to maxHealth at Start. Each hit raises OnDamaged and OnHealthChanged with the
 * remaining fraction. At zero or below it calls Die, which fires OnDied and destroys the object.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class HealthController : MonoBehaviour
{
    public float maxHealth;

    public float currentHealthPercent
    {
        get { return currentHealth / maxHealth; }
    }

    public UnityEvent OnDamaged;
    public UnityEvent OnDied;
    public FloatEvent OnHealthChanged = new FloatEvent();

    private float currentHealth;

    public void Start()
    {
        currentHealth = maxHealth;
    }

    public void TakeDamage(float amount)
    {
        // Zero or negative damage throws; healing goes through AddHealth.
        if (amount <= 0)
        {
            throw new ArgumentOutOfRangeException("Invalid damage amount: " + amount);
        }

        currentHealth -= amount;

        OnDamaged?.Invoke();
        OnHealthChanged?.Invoke(currentHealthPercent);

        if (currentHealthPercent <= 0)
        {
            Die();
        }
    }

    public void AddHealth(int amount)
    {
        // Healing caps at maxHealth: 80 + 30 with a max of 100 gives 100.
        currentHealth = Math.Min(currentHealth + amount, maxHealth);
        OnHealthChanged?.Invoke(currentHealthPercent);
    }

    public void Die()
    {
        OnDied?.Invoke();
        Destroy(gameObject);
    }
}
