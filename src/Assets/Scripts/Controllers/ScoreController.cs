/*
 * Tracks the score and a multiplier with Counter objects. UpdateScore adds the amount times the
 * current multiplier. The "addOneToMultiplyer" event raises the multiplier, which is created with
 * MAX_MULTIPLYER (99), and "resetMultiplyer" resets it. New values reach listeners through
 * OnScoreChanged and OnMultiplyerChanged.
 */
using System;
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    /// <summary>
    /// The empty delegates let these events be raised without null checks.
    /// </summary>
    public event Action<int> OnScoreChanged = delegate {};
    public event Action<int> OnMultiplyerChanged = delegate { };

    const int MAX_MULTIPLYER = 99;

    Counter score;
    Counter multiplyer;

    public int ScoreAmount
    {
        get { return (int) score.CurrentValue; }
    }

    private void Start()
    {
        score = new Counter(0);
        multiplyer = new Counter(1, 1, 1, MAX_MULTIPLYER);
    }

    public void OnEnable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StartListening("addOneToMultiplyer", AddOneToMultiplyer);
        SingletonMonoBehaviour<EventController>.Instance.StartListening("resetMultiplyer", ResetMultiplyer);
    }

    public void OnDisable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StopListening("addOneToMultiplyer", AddOneToMultiplyer);
        SingletonMonoBehaviour<EventController>.Instance.StopListening("resetMultiplyer", ResetMultiplyer);
    }

    public void UpdateScore(int amount)
    {
        // For example, 10 points at a multiplier of 3 add 30.
        score.Increment(amount * multiplyer.CurrentValue);
        OnScoreChanged((int) score.CurrentValue);
    }

    public void AddOneToMultiplyer()
    {
        multiplyer++;
        OnMultiplyerChanged((int) multiplyer.CurrentValue);
    }

    public void ResetMultiplyer()
    {
        multiplyer.Reset();
        OnMultiplyerChanged((int) multiplyer.CurrentValue);
    }

    public void ResetScore()
    {
        score.Reset();
    }
}
