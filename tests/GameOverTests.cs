/*
 * Checks game over: with an ad loaded, one continue revives the player in the same wave; restart
 * keeps the single game controller and its data; and with no ad loaded, only the game-over screen
 * appears and Jump moves to ScoreEntry.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameOverTests
{
    [Fact]
    public void AnAdContinuesTheSameWaveOnceAndRestartReloadsTheScene()
    {
        var ship = Game.Launch();
        Game.Play("tap:540,900", "yes", "wait:70");
        Game.Find<ScoreController>().UpdateScore(30);
        ship.GetComponent<PlayerController>().TakeDamage(100);
        // The screen and ad offer appear after 12 waits, the level pauses, and the final score
        // shows 30.
        Assert.Contains("shown: gameover,ad-offer", Game.Play("wait:12"));
        Assert.True(Game.Level.isPaused);
        var gameOver = Game.Find<GameOverController>();
        Assert.Equal("30", gameOver.finalScoreView.scoreText.text);

        string status = Game.Play("ad");
        Assert.Contains("wave 1 |", status);
        Assert.Contains("enemies 0 |", status);
        // After the ad, nothing is shown, the player is back, the level is unpaused and the mixer
        // is on its normal snapshot.
        Assert.EndsWith("shown: ", status);
        Assert.True(Game.Level.Player);
        Assert.False(Game.Level.isPaused);
        Assert.Same(gameOver.adController.normal, gameOver.adController.normal.audioMixer.snapshot);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        // ScoreEntry exists as an empty scene, so the status still naming wave 1 after Jump shows
        // the level stayed loaded.
        Engine.RegisterScene("ScoreEntry", () => { });
        Assert.Contains("wave 1 |", Game.Play("Jump", "wait:1"));

        Game.Level.Player.GetComponent<PlayerController>().TakeDamage(100);
        // A second death offers no ad, so the continue works only once.
        Assert.EndsWith("shown: gameover", Game.Play("wait:12"));
        var controller = GameController.Instance;
        var data = controller.data;
        var level = Game.Level;
        // Restart replaces the level but keeps the same controller and data, with exactly one
        // GameController.
        Assert.Contains("shown: title", Game.Play("restart", "wait:1"));
        Assert.False(level);
        Assert.Same(controller, GameController.Instance);
        Assert.Same(data, controller.data);
        Assert.Single(Game.All<GameController>());
    }

    [Fact]
    public void NoAdIsOfferedWhileNoneIsLoaded()
    {
        var ship = Game.Launch();
        Game.Find<AdController>().isLoaded = false;
        ship.GetComponent<PlayerController>().TakeDamage(100);
        Assert.EndsWith("shown: gameover", Game.Play("wait:12"));
        Assert.EndsWith("shown: gameover", Game.Play("ad"));
        Assert.False(Game.Level.Player);
        Engine.RegisterScene("ScoreEntry", () => { });
        // Presses Jump through Input directly; one engine step is enough to change the active
        // scene.
        Input.buttons.Add("Jump");
        Engine.Step();
        Assert.Equal("ScoreEntry", SceneManager.GetActiveScene().name);
    }
}
