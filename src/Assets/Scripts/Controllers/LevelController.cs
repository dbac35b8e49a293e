/*
 * Runs one play session. It registers with GameController and listens on the EventController for
 * wave-end, launch and player-spawn events. It then waits for Space, or a click inside the playing
 * field, before raising the launch events. EndLaunchSequence either shows the first-time message
 * or starts wave spawning; EndTutorial clears the first-time flag and starts the spawning instead.
 * Each wave end starts the next wave only while a player exists. After game over, Continue clears
 * enemies and projectiles and restarts the current wave with a fresh player, and holding Jump
 * loads ScoreEntry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public SpawnController heroStartSpawner;
    public Transform Player;

    public ScoreController score;

    public bool isPaused;
    public bool wasRewarded;

    public int wave;
    /// <summary>
    /// Width of the playing field in world units. The movement controllers clamp x to the range 3
    /// to Width - 3.
    /// </summary>
    public int Width = 112;

    public WaveSpawnController EnemySpawner;
    public MessageBoxController messageBox;

    EventController eventManager;

    bool hasGameStarted;
    public bool isGameOver;

    /// <summary>
    /// Tested against world coordinates: x runs from -25 to -25 + Screen.width, and y runs from
    /// -115 to 90.
    /// </summary>
    Rect playingFieldBounds;

    public void OnEnable()
    {
        // Registered in OnEnable and removed in OnDisable, so a disabled level stops reacting to
        // these events.
        SingletonMonoBehaviour<EventController>.Instance.StartListening("waveEnd", EndWave);
        SingletonMonoBehaviour<EventController>.Instance.StartListening("endLaunchSequence", EndLaunchSequence);
        SingletonMonoBehaviour<EventController>.Instance.StartListening("spawnPlayerStart", SpawnPlayerStart);
        SingletonMonoBehaviour<EventController>.Instance.StartListening("spawnPlayerContinue", SpawnPlayerContinue);
    }

    public void OnDisable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StopListening("waveEnd", EndWave);
        SingletonMonoBehaviour<EventController>.Instance.StopListening("endLaunchSequence", EndLaunchSequence);
        SingletonMonoBehaviour<EventController>.Instance.StopListening("spawnPlayerStart", SpawnPlayerStart);
        SingletonMonoBehaviour<EventController>.Instance.StopListening("spawnPlayerContinue", SpawnPlayerContinue);
    }

    public void Awake()
    {
        // Set in Awake so components that read GameController.Instance.level in their Start find
        // it.
        GameController.Instance.level = this;
        playingFieldBounds = new Rect(-25f, -115f, Screen.width, 205);
        eventManager = SingletonMonoBehaviour<EventController>.Instance;
    }

    public void Start()
    {
        hasGameStarted = false;
        isGameOver = false;
        wave = 1;

        // The spawner's own OnWaveEnd UnityEvent also calls EndWave, in addition to the "waveEnd"
        // event listener.
        EnemySpawner.OnWaveEnd.AddListener(EndWave);

        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("levelReady");
        GameController.Instance.musicPlayer.LoadTrack("theme");
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("showTitle");
    }

    public void Update()
    {
        // The game can start only once, because hasGameStarted blocks repeats, and input is
        // ignored while paused.
        if (!hasGameStarted && CheckValidInputForStart() && !isPaused)
        {
            SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("hideTitle");
            SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("showAfterburner");
            SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("launchGame");
            SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("hideTouchToLaunch");
            GameController.Instance.musicPlayer.Play();
            hasGameStarted = true;
        }

        if (isGameOver && Input.GetButton("Jump"))
        {
            SceneManager.LoadScene("ScoreEntry");
        }
    }

    // EVENTS ==================================================================

    private void OnGamePause()
    {
        isPaused = true;
    }

    private void OnGameUnpause()
    {
        isPaused = false;
    }

    // ACTION FUNCTIONS ========================================================

    public void Continue()
    {
        isGameOver = false;
        GameController.Instance.DestroyAllEnemies();
        GameController.Instance.DestroyAllProjectiles();
        // Restarts the same wave number instead of advancing, after clearing whatever was left on
        // the field.
        EnemySpawner.StartWaveSpawn(wave);
        SpawnPlayerContinue();
    }

    public void EndWave()
    {
        // Ends when player is destroyed
        if (Player != null)
        {
            // Pre-increment: ending wave 3 spawns wave 4. With no player, the counter stays put
            // and no wave starts.
            EnemySpawner.StartWaveSpawn(++wave);
        }
    }

    public bool CheckIfPointWithinPlayingFieldBounds(Vector2 point)
    {
        // The screen point is converted to world space first; Rect.Contains compares only its x
        // and y.
        return playingFieldBounds.Contains(Camera.main.ScreenToWorldPoint(point));
    }

    public void ResetLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void EndTutorial()
    {
        GameController.Instance.data.isFirstTime = false;
        StartWaveSpawner();
    }

    // EVENTS

    private void EndLaunchSequence()
    {
        if (GameController.Instance.data.isFirstTime)
        {
            // The spawner is not started on this path. EndTutorial starts it and clears the
            // first-time flag.
            messageBox.ShowMessage(0);
        }
        else
        {
            StartWaveSpawner();
        }
    }

    private void StartWaveSpawner()
    {
        EnemySpawner.StartWaveSpawn(wave);
    }

    private void SpawnPlayerStart()
    {
        // Uses the first spawned object as the player. Indexing [0] throws if the spawner returns
        // an empty list.
        Player = heroStartSpawner.DoSpawn()[0].transform;
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("showPlayerStart");
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("playerSpawned");
    }

    private void SpawnPlayerContinue()
    {
        Player = heroStartSpawner.DoSpawn()[0].transform;
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("showPlayerContinue");
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("playerSpawned");
    }

    private bool CheckValidInputForStart()
    {
        // Either the Space key or a left click whose position lies inside the playing-field
        // bounds.
        return Input.GetKeyDown(KeyCode.Space)
            || (Input.GetMouseButtonDown(0) && CheckIfPointWithinPlayingFieldBounds(Input.mousePosition));
    }
}
