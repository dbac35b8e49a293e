/*
 * Checks that game data survives a quit and restart, and that an unreadable save file gives
 * first-run data. The first test changes the live data, quits, then starts again from
 * Game.dataPath. The second writes malformed text into a new temporary directory before starting.
 */
using System.IO;
using Xunit;

public class SaveTests
{
    [Fact]
    public void GameDataIsSavedOnQuitAndLoadedByTheNextRun()
    {
        Game.Start();
        var data = GameController.Instance.data;
        Assert.True(data.isFirstTime);
        data.isFirstTime = false;
        data.highScores.Add(new ScoreEntry("ACE", 900));
        UnityEngine.Engine.Quit();

        Game.Start(Game.dataPath);
        // The reloaded data must be a different object, so the asserts below prove the values came
        // back from the save file.
        Assert.NotSame(data, GameController.Instance.data);
        Assert.False(GameController.Instance.data.isFirstTime);
        Assert.Equal(900, GameController.Instance.data.highScores[0].score);
        Assert.Equal("ACE", GameController.Instance.data.highScores[0].playerName);
    }

    [Fact]
    public void ACorruptSaveFileGivesFreshData()
    {
        string path = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(path, "gameData.dat"), "{not json");
        Game.Start(path);
        Assert.True(GameController.Instance.data.isFirstTime);
        Assert.Empty(GameController.Instance.data.highScores);
    }
}
