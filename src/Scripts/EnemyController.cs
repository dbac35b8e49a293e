/*
 * Enemy bookkeeping: damage is forwarded to the required HealthController, and its OnDied adds
 * points to the score and fires "addOneToMultiplyer". Falling below y = -100 destroys the enemy.
 * Any destruction, killed or not, fires "enemyDestroyed".
 */
using UnityEngine;

[RequireComponent(typeof(HealthController))]
public class EnemyController : MonoBehaviour, IDamageable
{
    public int spawnCost;
    public int points;

    private WeaponController weapon;

    void Start()
    {
        GetComponent<HealthController>().OnDied.AddListener(OnDeath);
        weapon = GetComponentInChildren<WeaponController>();
    }

    void Update()
    {
        if(transform.position.y < -100)
        {
            Destroy(gameObject);
        }
        
    }

    public void OnDestroy()
    {
        SingletonMonoBehaviour<EventController>.Instance?.TriggerEvent("enemyDestroyed");
    }

    public void TakeDamage(float amount)
    {
        GetComponent<HealthController>().TakeDamage(amount);
    }

    public void OnDeath()
    {
        // add points to score
        GameController.Instance.level.score.UpdateScore(points);
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("addOneToMultiplyer");
    }
}
