/*
 * Checks pickups, equipment use and pausing: health heals, a bomb pickup equips five bombs that
 * kill enemies within range, the bomb runs out or is lost when the ship dies, using with nothing
 * equipped does nothing, and pause freezes movement, scrolling, input and firing.
 */
using System.Linq;
using StardustHyperdrive.Controllers;
using UnityEngine;
using Xunit;

public class PowerUpTests
{
    [Fact]
    public void PickupsHealAndEquipABombThatIsUsedUpOrLostWithTheShip()
    {
        var ship = Game.Launch();
        var health = ship.GetComponent<HealthController>();
        var pickups = Game.Find<WaveSpawnController>().spawnablePickups;
        // Health is 5, so 3 damage leaves 2; the health pickup at index 1 adds 2, giving 4 of 5,
        // or 0.8.
        health.TakeDamage(3);
        Game.Spawn(pickups[1], ship.position.x, ship.position.y);
        Game.Play("wait:1");
        Assert.Equal(0.8f, health.currentHealthPercent, 3);
        Assert.Empty(Game.All<PickUpController>());
        Assert.Equal("pickup", ship.GetComponent<AudioSource>().oneShots.Last().name);

        Game.Spawn(pickups[0], ship.position.x, ship.position.y);
        var view = Game.Find<EquipmentView>();
        Assert.Contains("equip x05", Game.Play("wait:1"));
        Assert.True(view.powerUpImage.enabled);
        var drones = Game.Find<WaveSpawnController>().spawnableEnemies[0];
        // Two drones on y=95, one above the ship and one 8 to its right, both inside the bomb's
        // 12-unit radius.
        var near = Game.Spawn(drones, ship.position.x, 95);
        var beside = Game.Spawn(drones, ship.position.x + 8, 95);
        Assert.Contains("equip x04", Game.Play("use", "wait:80"));
        Assert.False(near);
        Assert.False(beside);

        // Four more uses take the count from 4 to 0; the next use leaves nothing equipped and
        // hides the icon.
        for (int i = 0; i < 4; i++)
        {
            Game.Play("use", "wait:31");
        }
        Assert.Contains("equip x00", Game.Play("use"));
        Assert.False(view.powerUpImage.enabled);
        Assert.Null(ship.GetComponent<EquipmentController>().currEquipment);

        Game.Spawn(pickups[0], ship.position.x, ship.position.y);
        Assert.Contains("equip x05", Game.Play("wait:1"));
        // Dying with bombs left drops the count back to x00.
        health.TakeDamage(100);
        Assert.Contains("equip x00", Game.Play("wait:1"));
    }

    [Fact]
    public void UsingNothingDoesNothing()
    {
        var ship = Game.Launch();
        var equipment = ship.GetComponent<EquipmentController>();
        int used = 0;
        // Counts OnUsed events, which must stay at 0 when nothing is equipped.
        equipment.OnUsed.AddListener(e => used++);
        equipment.Use();
        Assert.Equal(0, used);
        Assert.Contains("equip x00", Game.Play("use"));
    }
}

public class PauseTests
{
    [Fact]
    public void EscapePausesTheGameAndEscapeAgainResumesIt()
    {
        var ship = Game.Launch();
        Game.Play("tap:540,900", "yes", "wait:70");
        var drone = Game.All<EnemyController>().Single().transform;
        var mesh = Game.Find<ScrollingBackground>().GetComponent<MeshFilter>().mesh;
        Assert.Contains("shown: pause", Game.Play("Escape"));
        float y = drone.position.y;
        float uv = mesh.uv[0].y;
        // While paused, moving left, firing and 100 waits change nothing: the drone, the
        // background UV and the ship's x stay put, and no projectile exists.
        Game.Play("A", "fire", "wait:100");
        Assert.Equal(y, drone.position.y);
        Assert.Equal(uv, mesh.uv[0].y);
        Assert.Equal(56, ship.position.x);
        Assert.Empty(Game.All<ProjectileController>());
        Assert.True(Game.Level.isPaused);

        Assert.DoesNotContain("pause", Game.Play("Escape"));
        Game.Play("A", "wait:10");
        // After resuming, pressing A and waiting 10 moves the ship from 56 to 55, and the drone
        // and background move again.
        Assert.Equal(55, ship.position.x);
        Assert.True(drone.position.y < y);
        Assert.True(mesh.uv[0].y > uv);
    }
}
