/*
 * Checks that a good score asks for initials and is listed, that the board keeps the best five
 * sorted with the new one marked, and that palette and volume choices apply at once and come back
 * on the next Start in the same folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void AGoodScoreIsEnteredWithCapitalInitialsAndListed()
    {
        var ship = Game.Launch();
        Game.Find<ScoreController>().UpdateScore(120);
        ship.GetComponent<PlayerController>().TakeDamage(100);
        Assert.Contains("enter your initials", Game.Play("wait:12", "scores"));
        Game.Play("name:abc");
        Assert.Equal("ABC", GameScene.initials.text);
        Assert.Contains("scores: 1. ABC 120 <", Game.Play("submit"));
        Assert.Equal("ABC", GameController.Instance.data.highScores[0].playerName);
    }

    [Fact]
    public void TheLeaderBoardKeepsTheBestFiveSortedWithTheNewEntryMarked()
    {
        Game.Start();
        var board = Game.Find<LocalLeaderBoardController>();
        var scores = GameController.Instance.data.highScores;
        // Five scores from 100 to 500 fill the board, so a score of 0 only shows the list, while
        // 250 beats 200 and opens entry.
        scores.AddRange(new[] { 300, 100, 500, 200, 400 }.Select(s => new ScoreEntry("CPU", s)));
        board.ProcessScore();
        Assert.True(board.listModal.isVisible);
        Assert.False(board.entryModal.isVisible);

        Game.Find<ScoreController>().UpdateScore(250);
        board.ProcessScore();
        Assert.True(board.entryModal.isVisible);
        board.SubmitScore();
        // The first five rows come from the earlier listing and are skipped; the rest show 250 in
        // fourth place with only that row highlighted, and 100 dropped.
        var rows = board.listView.GetComponentsInChildren<ScoreEntryView>().Skip(5).ToArray();
        Assert.Equal(new[] { "500", "400", "300", "250", "200" }, rows.Select(r => r.scoreText.text));
        Assert.Equal(new[] { false, false, false, true, false }, rows.Select(r => r.highlight.enabled));
        Assert.Equal(5, GameController.Instance.data.highScores.Count);
    }

    [Fact]
    public void AChosenPaletteIsAppliedMarkedAndSavedForTheNextRun()
    {
        Game.Start();
        Assert.Equal("Classic", Shader.GetGlobalTexture("_PaletteTexture").name);
        Assert.Contains("palettes: Classic* Neon Mono", Game.Play("palettes"));
        Assert.Contains("palettes: Classic Neon* Mono", Game.Play("palette:1"));
        Assert.Equal("Neon", Shader.GetGlobalTexture("_PaletteTexture").name);
        // Saves the palette choice, quits, then starts again in the same folder to see it
        // restored.
        Game.Play("savepalette");
        Engine.Quit();

        Game.Start(Game.dataPath);
        Assert.Equal("Neon", Shader.GetGlobalTexture("_PaletteTexture").name);
        Assert.Contains("palettes: Classic Neon* Mono", Game.Play("palettes"));
    }

    [Fact]
    public void AnUnknownSavedPaletteFallsBackToTheFirst()
    {
        string path = Directory.CreateTempSubdirectory().FullName;
        // Writes a save whose palette name matches none of the three palettes; the next start must
        // fall back to Classic.
        File.WriteAllText(Path.Combine(path, "gameData.dat"), "{\"lastPalette\":\"Sepia\"}");
        Game.Start(path);
        Assert.Equal("Classic", Shader.GetGlobalTexture("_PaletteTexture").name);
    }

    [Fact]
    public void TheVolumeSettingIsSavedAndAppliedByTheNextRun()
    {
        Game.Start();
        // Sets the mixer parameter at once; after a restart, both the mixer and the slider read
        // -20.
        Game.Play("volume:-20");
        GameScene.volume.audioMixer.GetFloat("MusicVolume", out float volume);
        Assert.Equal(-20, volume);
        Game.Play("savevolume");
        Engine.Quit();

        Game.Start(Game.dataPath);
        GameScene.volume.audioMixer.GetFloat("MusicVolume", out volume);
        Assert.Equal(-20, volume);
        Assert.Equal(-20, GameScene.volume.uiSlider.value);
    }
}
