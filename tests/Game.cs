/*
 * Wraps the engine's Program and Engine calls so tests can start, drive and inspect the scene.
 * Start must come first; Launch builds on it to get a live player. Parallel test runs are turned
 * off because Start resets shared engine state.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's Game scene for the tests, each in a fresh world with its own save folder.
public static class Game
{
    public static string dataPath;

    public static LevelController Level
    {
        get { return Program.Find<LevelController>(); }
    }

    /// <summary>
    /// Passing an earlier dataPath reuses that folder, so a second run loads what the first one
    /// saved; null makes a new temporary folder.
    /// </summary>
    public static void Start(string path = null)
    {
        Engine.Reset();
        dataPath = path ?? Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = dataPath;
        Program.Start(1);
    }

    /// <summary>
    /// Returns the status from the last line only, or an empty string when no lines are given.
    /// </summary>
    public static string Play(params string[] lines)
    {
        string status = "";
        foreach (var line in lines)
        {
            status = Program.Play(line);
        }
        return status;
    }

    public static Transform Launch()
    {
        Start();
        Play("Space", "wait:100");
        return Level.Player;
    }

    public static T Find<T>()
    {
        return Program.Find<T>();
    }

    public static T[] All<T>()
    {
        return Object.FindObjectsOfType<T>();
    }

    /// <summary>
    /// Keeps the first spawned object and moves it to the given point after the spawner has placed
    /// it.
    /// </summary>
    public static GameObject Spawn(SpawnController spawner, float x, float y)
    {
        var spawned = spawner.DoSpawn()[0];
        spawned.transform.position = new Vector3(x, y, 0);
        return spawned;
    }

    public static void Kill(GameObject enemy)
    {
        // 100 is more than any enemy health set in the scene, which is at most 6.
        enemy.GetComponent<EnemyController>().TakeDamage(100);
    }
}
