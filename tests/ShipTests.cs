/*
 * Drives the player ship through input strings and direct component calls to check movement,
 * firing, ammo, damage and health limits. Each test launches a fresh run with Game.Launch and
 * advances it with Game.Play, which takes key names, action words and wait counts and returns HUD
 * text that some asserts search. Positions are compared as exact values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShipTests
{
    [Fact]
    public void TheShipMovesInWholeStepsWithinTheField()
    {
        var ship = Game.Launch();
        // After A the ship sits at x 55, and each right press adds one, giving 57.
        Game.Play("A");
        Assert.Equal(55, ship.position.x);
        Game.Play("right", "right");
        Assert.Equal(57, ship.position.x);
        // Sixty D presses are more than the room left, so the ship stops three units inside the
        // level's right edge.
        for (int i = 0; i < 60; i++)
        {
            Game.Play("D");
        }
        Assert.Equal(Game.Level.Width - 3, ship.position.x);
    }

    [Fact]
    public void FiringShootsFromAlternatePointsAndHitsAnEnemy()
    {
        var ship = Game.Launch();
        var drone = Game.Spawn(Game.Find<WaveSpawnController>().spawnableEnemies[0], 54, 95);
        // Two fire inputs give exactly one Laser, one one-shot sound and a charge trigger, so the
        // second press produced no shot.
        Game.Play("fire", "fire");
        var first = Game.All<ProjectileController>().Single(p => p.gameObject.name == "Laser");
        Assert.Equal(54, first.transform.position.x);
        Assert.Single(ship.GetComponent<AudioSource>().oneShots);
        Assert.Contains("charge", ship.GetComponentInChildren<FirePointController>().anim.triggers);

        // After the wait the next laser leaves from x 58, four units from the first: the other
        // fire point.
        Game.Play("wait:12", "fire");
        Assert.Contains(Game.All<ProjectileController>(), p => p.gameObject.name == "Laser" && p.transform.position.x == 58);
        // A laser reaches the drone at y 95 during this wait and halves its health.
        Game.Play("wait:60");
        Assert.Equal(0.5f, drone.GetComponent<HealthController>().currentHealthPercent);
        Assert.Contains("Damaged", drone.GetComponent<Animator>().triggers);
        // By now every Laser has hit or left, so none remain.
        Game.Play("wait:40");
        Assert.DoesNotContain(Game.All<ProjectileController>(), p => p.gameObject.name == "Laser");
    }

    [Fact]
    public void AWeaponCoolsDownRunsOutOfAmmoAndReloads()
    {
        var ship = Game.Launch();
        var pickups = Game.Find<WaveSpawnController>().spawnablePickups;
        // Applies the first pickup's power-up straight to the player; the weapon at index 1 is
        // then used as the launcher.
        pickups[0].DoSpawn()[0].GetComponent<PickUpController>().powerUp.OnPickup(ship.GetComponent<PlayerController>());
        var launcher = ship.GetComponentsInChildren<WeaponController>()[1];
        int outOfAmmo = 0;
        launcher.OnOutOfAmmo.AddListener(() => outOfAmmo++);

        // Ammo starts at five: the first call spends one and the second, made at once, spends
        // none, so four remain.
        launcher.FireWeapon();
        launcher.FireWeapon();
        Assert.Equal(4, launcher.GetUsageRemaining());
        // Each wait of 31 lets one more shot through, so four shots spend the last four units.
        for (int i = 0; i < 4; i++)
        {
            Game.Play("wait:31");
            launcher.FireWeapon();
        }
        // The out-of-ammo event fires exactly once, when the last unit is spent.
        Assert.Equal(WeaponState.OutOfAmmo, launcher.state);
        Assert.Equal(1, outOfAmmo);
        int shots = Game.All<ProjectileController>().Length;
        // Firing while out of ammo reloads to five instead of shooting, so the projectile count
        // stays the same.
        launcher.FireWeapon();
        Assert.Equal(5, launcher.GetUsageRemaining());
        Assert.Equal(WeaponState.None, launcher.state);
        Assert.Equal(shots, Game.All<ProjectileController>().Length);

        var primary = ship.GetComponentInChildren<WeaponController>();
        // Ten spaced primary shots never drive the primary weapon into OutOfAmmo.
        for (int i = 0; i < 10; i++)
        {
            Game.Play("fire", "wait:12");
        }
        Assert.NotEqual(WeaponState.OutOfAmmo, primary.state);
    }

    [Fact]
    public void DamageAndCollisionsHurtResetTheMultiplierAndKill()
    {
        var ship = Game.Launch();
        var health = ship.GetComponent<HealthController>();
        // One damage takes the bar to 0.8 and undoes the multiplier bump just made, shown as x01.
        Game.Find<ScoreController>().AddOneToMultiplyer();
        ship.GetComponent<PlayerController>().TakeDamage(1);
        Assert.Equal(0.8f, Game.Find<HealthView>().hpBarSlider.value);
        Assert.Contains("Damaged", ship.GetComponent<Animator>().triggers);
        Assert.Contains("x01", Game.Play("wait:1"));

        // A drone two units above the ship collides at once: the ship drops to 0.4, the drone is
        // destroyed, one effect appears and the kill is worth 10.
        var drone = Game.Spawn(Game.Find<WaveSpawnController>().spawnableEnemies[0], ship.position.x, ship.position.y + 2);
        Game.Play("wait:1");
        Assert.Equal(0.4f, health.currentHealthPercent, 3);
        // A destroyed object converts to false through Unity's implicit bool operator.
        Assert.False(drone);
        Assert.Single(Game.All<EffectController>());
        // The effect is gone after the 30-count wait.
        Assert.Contains("score 10 |", Game.Play("wait:30"));
        Assert.Empty(Game.All<EffectController>());
    }

    [Fact]
    public void HealthRejectsNonPositiveDamageAndStopsAtMax()
    {
        var health = Game.Launch().GetComponent<HealthController>();
        // Zero damage throws; healing 5 after 2 damage stops at full health, read as 1.
        Assert.Throws<ArgumentOutOfRangeException>(() => health.TakeDamage(0));
        health.TakeDamage(2);
        health.AddHealth(5);
        Assert.Equal(1, health.currentHealthPercent);
    }
}
