/*
 * Game singleton that holds the music player, the current level and the saved GameData. The first
 * instance survives scene loads and reads gameData.dat from the persistent data path; later
 * duplicates destroy themselves. The data is written back as JSON whenever the app pauses or
 * quits. Helper methods broadcast a message to every GameObject or destroy all enemies and
 * projectiles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public MusicController musicPlayer;
    public LevelController level;
    public GameData data;

    private string gameSaveFile;

    private void Awake()
    {
        // if there isn't an instance of this game object, set this one to be the instance
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            gameSaveFile = Application.persistentDataPath + "/gameData.dat";
            Load();
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }


    public void BroadcastToAll(string methodName)
    {
        List<GameObject> rootGameObjects = new List<GameObject>();
        rootGameObjects.AddRange(GetAllGameObjects());
        // FindObjectsOfTypeAll returns every GameObject, including inactive ones and assets, not
        // just roots, and BroadcastMessage also walks each one's children. A nested receiver can
        // therefore be reached once per ancestor plus once directly: a component two levels below
        // a root gets the call three times. DontRequireReceiver stops objects without the method
        // from raising errors.
        rootGameObjects.ForEach(go => go.BroadcastMessage(methodName, SendMessageOptions.DontRequireReceiver));
    }

    public GameObject[] GetAllGameObjects()
    {
        return (GameObject[]) Resources.FindObjectsOfTypeAll(typeof(GameObject));
    }

    public void OnApplicationQuit()
    {
        Save();
    }

    public void OnApplicationPause()
    {
        Save();
    }

    public void DestroyAllEnemies()
    {
        List<EnemyController> enemies = new List<EnemyController>();
        enemies.AddRange(GameObject.FindObjectsOfType<EnemyController>());
        foreach (var enemy in enemies)
        {
            Destroy(enemy.gameObject);
        }
    }

    public void DestroyAllProjectiles()
    {
        List<ProjectileController> projectiles = new List<ProjectileController>();
        projectiles.AddRange(GameObject.FindObjectsOfType<ProjectileController>());
        foreach (var projectile in projectiles)
        {
            Destroy(projectile.gameObject);
        }
    }

    public void Save()
    {
        string json = JsonUtility.ToJson(data);
        File.WriteAllText(gameSaveFile, json);
    }

    public void Load()
    {
        // Starting from null means a missing file, an unparsable file (ArgumentException from
        // JsonUtility) or a null parse all end in a fresh GameData.
        data = null;
        if (File.Exists(gameSaveFile))
        {
            try
            {
                data = JsonUtility.FromJson<GameData>(File.ReadAllText(gameSaveFile));
            }
            catch (ArgumentException)
            {
                data = null;
            }
        }

        if (data == null)
        {
            data = new GameData();
        }
    }
}
