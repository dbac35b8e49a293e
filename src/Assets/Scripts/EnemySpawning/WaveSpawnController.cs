/*
 * Runs enemy waves and timed pickup drops. StartWaveSpawn fills a queue of spawner assets for the
 * wave. While spawning is allowed and the game isn't paused, a cooldown counter ticks down; each
 * time it raises onMin, the next queued spawner runs and its spawn count is added to
 * enemySpawnCount. Each "enemyDestroyed" event lowers that count and may drop a random pickup.
 * Once the count and the queue are both empty, the wave ends and OnWaveEnd fires. A separate
 * pickup cooldown controls when drops are allowed again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class WaveSpawnController : MonoBehaviour
{
    public bool canSpawn;

    [Header("Enemies")]
    public float rateOfEnemySpawn;
    public List<SpawnController> spawnableEnemies;

    [Header("Pickups")]
    [Tooltip("1 in ____ chance of spawning")]
    public int chanceOfSpawn;
    public float rateOfPickupSpawn;
    public List<SpawnController> spawnablePickups;

    [Header("Events")]
    public UnityEvent OnWaveEnd;
    
    /// <summary>
    /// Enemies queued per wave. WaveSetup changes it only at the listed waves, so the last value
    /// carries forward; for example, waves 5 to 9 keep the 1 set at wave 4.
    /// </summary>
    int amountOfEnemiesToSpawn = 1;
    bool canSpawnPickups;
    Counter enemySpawnCooldown;
    Counter pickupSpawnCooldown;
    Queue<SpawnController> waveEnemies;
    /// <summary>
    /// Enemies spawned this wave that have not yet been reported destroyed.
    /// </summary>
    int enemySpawnCount;
    /// <summary>
    /// Last random pick, used to avoid queueing the same spawner twice in a row.
    /// </summary>
    SpawnController lastSpawn;

    public void OnEnable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StartListening("enemyDestroyed", EnemyDestroyed);
    }

    public void OnDisable()
    {
        SingletonMonoBehaviour<EventController>.Instance?.StopListening("enemyDestroyed", EnemyDestroyed);
    }

    // Lifecycle Functions ========================================

    void Start()
    {
        enemySpawnCooldown = new Counter(rateOfEnemySpawn, 1, 0);
        enemySpawnCooldown.onMin.AddListener(OnEnemySpawnCooldownZero);

        pickupSpawnCooldown = new Counter(rateOfPickupSpawn, 1, 0);
        pickupSpawnCooldown.onMin.AddListener(OnPickupSpawnCooldownZero);

        canSpawn = false;
    }

    void Update()
    {
        // canSpawn is checked first, so waveEnemies, which is null until the first StartWaveSpawn,
        // is not read before then. The pickup cooldown runs regardless.
        if (canSpawn && waveEnemies.Count > 0 && !GameController.Instance.level.isPaused)
        {
            enemySpawnCooldown.Decrement(Time.deltaTime);
        }
        pickupSpawnCooldown.Decrement(Time.deltaTime);
    }

    // Cooldown Functions =========================================

    void OnEnemySpawnCooldownZero()
    {
        SpawnWaveEnemy();
        enemySpawnCooldown.Reset();
    }

    void OnPickupSpawnCooldownZero()
    {
        canSpawnPickups = true;
        pickupSpawnCooldown.Reset();
    }

    // Enemy Logic Functions ======================================

    void PopulateWaveEnemies(int wave)
    {
        // A deferred query, re-evaluated on each use, that lists the spawners whose unlockAtWave
        // is at most this wave.
        IEnumerable<SpawnController> spawnableQuery = spawnableEnemies.Where(x => x.unlockAtWave <= wave);
        waveEnemies = new Queue<SpawnController>();
        WaveSetup(wave);

        for (int i = 0; i < amountOfEnemiesToSpawn; i++)
        {
            SpawnController spawnControllerToRun = GetRandom(spawnableQuery);

            // On a repeat pick, the first unlocked spawner is queued instead, while lastSpawn
            // still records the random pick.
            if (spawnControllerToRun != lastSpawn)
            {
                waveEnemies.Enqueue(spawnControllerToRun);
            }
            else
            {
                waveEnemies.Enqueue(spawnableQuery.ElementAt(0));
            }
            lastSpawn = spawnControllerToRun;
        }
    }

    void WaveSetup(int wave)
    {
        // Only the listed waves change settings, and wave 2 also spawns the first pickup
        // immediately.
        switch (wave)
        {
            case 1:
                amountOfEnemiesToSpawn = 1;
                break;
            case 2:
                spawnablePickups[0].DoSpawn();
                break;
            case 3:
                amountOfEnemiesToSpawn = 3;
                break;
            case 4:
                amountOfEnemiesToSpawn = 1;
                break;
            case 10:
                amountOfEnemiesToSpawn = 2;
                break;
            case 15:
                amountOfEnemiesToSpawn = 4;
                break;
            case 16:
                amountOfEnemiesToSpawn = 2;
                break;
            case 20:
                amountOfEnemiesToSpawn = 3;
                break;
            case 50:
                amountOfEnemiesToSpawn = 4;
                break;
        }
    }

    T GetRandom<T>(IEnumerable<T> list)
    {
        // With ints, Random.Range excludes the max, so the index runs from 0 to Count - 1. An
        // empty list makes ElementAt throw.
        return list.ElementAt(Random.Range(0, list.Count()));
    }

    void SpawnWaveEnemy()
    {
        // Adds however many objects the spawner returned, so a singleton spawner that returns
        // nothing adds 0.
        enemySpawnCount += waveEnemies.Dequeue().DoSpawn().Count;
    }

    public void EnemyDestroyed()
    {
        // Keeps the count from going below zero when no wave enemies are outstanding.
        if (enemySpawnCount <= 0) { return; }
        enemySpawnCount--;
        // Values run from 0 to chanceOfSpawn - 1, so matching 1 is a 1-in-chanceOfSpawn chance.
        // With 5, one of 0 to 4 hits; at 1 or less it never hits.
        if (Random.Range(0, chanceOfSpawn) == 1 && canSpawnPickups)
        {
            GetRandom(spawnablePickups).DoSpawn();
            canSpawnPickups = false;
            // A drop restarts the pickup cooldown, so the next drop waits for it to run out again.
            pickupSpawnCooldown.Reset();
        }

        if (enemySpawnCount <= 0 && waveEnemies.Count == 0)
        {
            EndWaveSpawn();
        }
    }

    // External API ================================================

    public void StartWaveSpawn(int wave)
    {
        PopulateWaveEnemies(wave);
        // Cleared after queueing so the new wave starts counting from zero.
        enemySpawnCount = 0;
        canSpawn = true;
    }

    public void EndWaveSpawn()
    {
        enemySpawnCount = 0;
        lastSpawn = null;
        canSpawn = false;
        OnWaveEnd?.Invoke();
    }

    // Debug =======================================================

    IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}
