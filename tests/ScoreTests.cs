/*
 * Drives scoring through the event controller, reading both the stored ScoreAmount and the HUD
 * text that Game.Play returns.
 */
using UnityEngine;
using Xunit;

public class ScoreTests
{
    [Fact]
    public void AKillScoresPointsTimesTheMultiplierWhichStopsAt99AndResets()
    {
        Game.Start();
        var score = Game.Find<ScoreController>();
        var events = SingletonMonoBehaviour<EventController>.Instance;
        // With one multiplier bump before the kill, the kill stores 20 and the HUD shows x03.
        events.TriggerEvent("addOneToMultiplyer");
        var drone = Game.Spawn(Game.Find<WaveSpawnController>().spawnableEnemies[0], 50, 50);
        Game.Play("wait:1");
        Game.Kill(drone);
        Assert.Equal(20, score.ScoreAmount);
        Assert.Contains("score 20 | x03", Game.Play("wait:30"));

        // 120 bumps go past the cap, so reading x99 shows the clamp rather than the count.
        for (int i = 0; i < 120; i++)
        {
            events.TriggerEvent("addOneToMultiplyer");
        }
        Assert.Contains("| x99 |", Game.Play("wait:1"));
        events.TriggerEvent("resetMultiplyer");
        Assert.Contains("| x01 |", Game.Play("wait:1"));
        // Resetting the multiplier leaves earned points alone, so the jumped HUD text still reads
        // 20.
        GameScene.hudScore.JumpToScore();
        Assert.Equal("20", GameScene.hudScore.scoreText.text);
    }
}
