/*
 * Checks how a run begins: the title screen, which input launches play, the typed opening message
 * with its yes/no prompt, and that taps outside the playing field are ignored. Game.Start shows
 * the title only, while Game.Launch puts the test straight into a run with the opening message up.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void SpaceLaunchesTheRunAndATapOutsideTheFieldDoesNot()
    {
        Game.Start();
        Assert.True(GameScene.title.isVisible);
        // A tap at 540,1900 and a long wait neither hide the title nor create a player.
        Game.Play("tap:540,1900", "wait:100");
        Assert.True(GameScene.title.isVisible);
        Assert.Null(Game.Level.Player);

        Game.Play("Space");
        Assert.False(GameScene.title.isVisible);
        Assert.True(GameController.Instance.musicPlayer.audioSource1.isPlaying);
        Assert.Contains("Tap to continue", Game.Play("wait:100"));
        Assert.True(Game.Level.Player);
        // The input controller must drive the new player's own movement component.
        Assert.Same(Game.Level.Player.GetComponent<LinearMovementController>(), Game.Find<InputController>().movementController);
    }

    [Fact]
    public void TheTutorialIsTypedThenAnsweredAndStartsWaveOne()
    {
        Game.Launch();
        var box = Game.Level.messageBox.view;
        string typed = box.messageText.textBox.text;
        // Read right after launch, the message is still typing, so only a short prefix of the
        // first line shows.
        Assert.InRange(typed.Length, 1, 10);
        Assert.StartsWith(typed, "It's been a while, pilot.");
        Assert.Equal("Tap to continue", box.subText.text);
        Assert.False(box.options.activeSelf);

        // A tap inside the field plus the wait advances to the fully typed question with the
        // options shown.
        Game.Play("tap:540,900", "wait:130");
        Assert.Equal("Would you like to go over the controls?", box.messageText.textBox.text);
        Assert.Equal("Choose an option", box.subText.text);
        Assert.True(box.options.activeSelf);
        Game.Play("yes", "wait:70");
        Assert.False(box.gameObject.activeSelf);
        Assert.False(GameController.Instance.data.isFirstTime);
        Assert.Single(Game.All<EnemyController>());
    }

    [Fact]
    public void ATapOutsideThePlayingFieldDoesNotAdvanceTheMessage()
    {
        Game.Launch();
        Game.Play("tap:540,1900", "wait:100");
        Assert.Equal("It's been a while, pilot.", Game.Level.messageBox.view.messageText.textBox.text);
    }
}
