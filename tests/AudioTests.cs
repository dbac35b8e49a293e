/*
 * Drives the scene through the Game helper to check that the theme's segments alternate between
 * the two music sources, that the background scrolls, that the launch shows its text and plays its
 * sound, that messages type out letter by letter, and that the portrait's glitch flag reaches its
 * Animator.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void TheMusicPlaysItsSegmentsInTurnOnBothSources()
    {
        Game.Start();
        var music = GameController.Instance.musicPlayer;
        var first = music.audioSource1;
        var second = music.audioSource2;
        Game.Play("Space");
        double start = first.playTime;
        Assert.Equal("intro", first.clip.name);
        Assert.Equal("loop", second.clip.name);
        // The intro lasts 4, so the loop is scheduled on the second source at start+4. The first
        // source then takes the next loop at start+12, and the second takes the one after at
        // start+20.
        Assert.Equal(start + 4, second.playTime, 4);

        Game.Play("wait:250");
        Assert.Equal("loop", first.clip.name);
        Assert.Equal(start + 12, first.playTime, 4);
        Game.Play("wait:480");
        Assert.Equal(start + 20, second.playTime, 4);

        // Destroying the player stops both sources at once. The object itself is gone only after a
        // frame, and the game controller survives it.
        music.Destroy();
        Assert.False(first.isPlaying || second.isPlaying);
        Game.Play("wait:1");
        Assert.False(music);
        Assert.True(GameController.Instance);
    }

    [Fact]
    public void TheCosmeticsScrollTypeAnimateAndGlitch()
    {
        Game.Start();
        var mesh = Game.Find<ScrollingBackground>().GetComponent<MeshFilter>().mesh;
        float uv = mesh.uv[0].y;
        Game.Play("Space", "wait:59");
        Assert.Equal(uv + 0.1f, mesh.uv[0].y, 3);
        Assert.Equal("GET READY", Game.Find<AnimationTriggerableText>().textBox.text);
        Assert.Equal("launch", Game.Find<AnimationTriggerableAudioSource>().audioSource.oneShots[0].name);

        Game.Play("wait:70");
        var view = Game.Level.messageBox.view;
        view.messageText.SetText("Hello");
        Game.Play("wait:6");
        // After six waits only two letters are showing, and a new SetText restarts typing from the
        // first letter.
        Assert.Equal("He", view.messageText.textBox.text);
        view.messageText.SetText("Bye");
        Game.Play("wait:3");
        Assert.Equal("B", view.messageText.textBox.text);

        var portrait = view.portrait.GetComponent<MessagePortraitController>();
        Assert.False(portrait.GetComponent<Animator>().GetBool("glitched"));
        portrait.glitched = true;
        Game.Play("wait:1");
        Assert.True(portrait.GetComponent<Animator>().GetBool("glitched"));
    }
}
