/*
 * Covers wave progression and enemy spawners, and in a second class AI state transitions and
 * circling projectiles. Tests trim spawnableEnemies to isolate spawners, start a wave directly
 * with StartWaveSpawn, advance time with Game.Play waits and count live EnemyController objects.
 * Wave changes are read from Game.Level.wave after kills.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
    [Fact]
    public void ClearingAWaveStartsTheNextWhichBringsThePickup()
    {
        Game.Launch();
        Game.Play("tap:540,900", "yes", "wait:70");
        // Killing the single wave-one enemy moves to wave 2, which brings the BombPickup.
        Game.Kill(Game.All<EnemyController>().Single().gameObject);
        Game.Play("wait:1");
        Assert.Equal(2, Game.Level.wave);
        Assert.Equal("BombPickup", Game.Find<PickUpController>().gameObject.name);
    }

    /// <summary>
    /// Each row pairs a wave with the enemy count from the first spawner after the wait; wave 10
    /// gives 2, fewer than wave 3's 3, so the count follows a table rather than rising with the
    /// wave.
    /// </summary>
    [Theory]
    [InlineData(1, 1)]
    [InlineData(3, 3)]
    [InlineData(10, 2)]
    public void TheWaveTableSetsHowManySpawnersRun(int wave, int enemies)
    {
        Game.Start();
        var waves = Game.Find<WaveSpawnController>();
        // RemoveRange(1, 3) drops entries 1 to 3 and keeps the first spawner.
        waves.spawnableEnemies.RemoveRange(1, 3);
        waves.StartWaveSpawn(wave);
        Game.Play("wait:250");
        Assert.Equal(enemies, Game.All<EnemyController>().Length);
    }

    [Fact]
    public void KillingTheFirstEnemiesOfAWaveLeavesTheRestQueued()
    {
        Game.Start();
        var waves = Game.Find<WaveSpawnController>();
        waves.spawnableEnemies.RemoveRange(1, 3);
        waves.StartWaveSpawn(3);
        Game.Play("wait:70");
        // Killing the one enemy out after the short wait does not end spawning; the later wait
        // brings two more.
        Game.Kill(Game.All<EnemyController>().Single().gameObject);
        Game.Play("wait:130");
        Assert.True(waves.canSpawn);
        Assert.Equal(2, Game.All<EnemyController>().Length);
    }

    [Fact]
    public void ASpawnerStaysLockedUntilItsWave()
    {
        Game.Start();
        var waves = Game.Find<WaveSpawnController>();
        // With the first spawner removed, wave 2 produces only a Gunship.
        waves.spawnableEnemies.RemoveAt(0);
        waves.StartWaveSpawn(2);
        Game.Play("wait:70");
        Assert.Equal("Gunship", Game.All<EnemyController>().Single().gameObject.name);
    }

    [Fact]
    public void AWaveEndsWhenAllItsEnemiesAreGoneAndNoneFollowsThePlayersDeath()
    {
        var ship = Game.Launch();
        var waves = Game.Find<WaveSpawnController>();
        // Keeps only formation spawners and unlocks the first at wave 1, so the first wave is a
        // five-member formation.
        waves.spawnableEnemies.RemoveAll(s => !(s is FormationSpawnController));
        waves.spawnableEnemies[0].unlockAtWave = 1;
        Game.Play("tap:540,900", "yes", "wait:70");
        var formation = Game.All<EnemyController>();
        Assert.Equal(5, formation.Length);
        // With one member still alive the wave stays at 1; only the last kill moves it to 2.
        formation.Skip(1).ToList().ForEach(e => Game.Kill(e.gameObject));
        Game.Play("wait:1");
        Assert.Equal(1, Game.Level.wave);
        Game.Kill(formation[0].gameObject);
        Game.Play("wait:70");
        Assert.Equal(2, Game.Level.wave);

        // Lethal damage kills the player, after which clearing the enemies must not start wave 3.
        ship.GetComponent<PlayerController>().TakeDamage(100);
        Game.Play("wait:1");
        Game.All<EnemyController>().ToList().ForEach(e => Game.Kill(e.gameObject));
        Game.Play("wait:100");
        Assert.Equal(2, Game.Level.wave);
        Assert.Empty(Game.All<EnemyController>());
    }

    [Fact]
    public void ASingletonSpawnsOnlyWhileItsLastSpawnIsGone()
    {
        Game.Start();
        var gunships = Game.Find<WaveSpawnController>().spawnableEnemies[1];
        // The gunship spawner gives one ship, then nothing while that ship lives, and spawns again
        // after the kill and a wait.
        var first = gunships.DoSpawn();
        Assert.Single(first);
        Assert.Empty(gunships.DoSpawn());
        Game.Play("wait:1");
        Game.Kill(first[0]);
        Game.Play("wait:1");
        Assert.Single(gunships.DoSpawn());
    }

    [Fact]
    public void FormationAndWormMembersFollowTheirTargets()
    {
        Game.Start();
        var spawners = Game.Find<WaveSpawnController>().spawnableEnemies;
        var formation = spawners[2].DoSpawn();
        var worm = spawners[3].DoSpawn();
        Game.Play("wait:60");
        // Each member after the first stays within two units of x of its follow target.
        foreach (var member in formation.Skip(1).Concat(worm.Skip(1)))
        {
            var ai = member.GetComponent<AIStateController>();
            Assert.InRange(Mathf.Abs(ai.followTarget.position.x - member.transform.position.x), 0, 2);
        }
        // The second worm segment follows the first, and the two formation members checked hold
        // different x positions.
        Assert.Same(worm[0].transform, worm[1].GetComponent<AIStateController>().followTarget);
        Assert.NotEqual(formation[1].transform.position.x, formation[2].transform.position.x);
    }
}

/// <summary>
/// Builds AI states in code and swaps them into a spawned drone's controller to check transitions
/// and weapons.
/// </summary>
public class AITests
{
    [Fact]
    public void TransitionsTakeTheirBranchesRemainOrRestartTheTimeInState()
    {
        Game.Start();
        var drone = Game.Spawn(Game.Find<WaveSpawnController>().spawnableEnemies[0], 50, 95);
        var ai = drone.GetComponent<AIStateController>();
        var waiting = ScriptableObject.CreateInstance<AIState>();
        var charging = ScriptableObject.CreateInstance<AIState>();
        var flying = ScriptableObject.CreateInstance<AIState>();
        var waited = ScriptableObject.CreateInstance<AITimeInStateDecision>();
        // The 0.1 trigger is not met after five waits but is after six.
        waited.DurationTrigger = 0.1f;
        // Both states share one decision: waiting remains until it is true, while charging remains
        // only while it is true, so the reset time in state makes it false and sends charging on
        // to flying one wait later.
        waiting.transitions = new[] { new AITransition { decision = waited, stateIfTrue = charging, stateIfFalse = ai.remainState } };
        charging.startActions = new AIAction[] { ScriptableObject.CreateInstance<AIPlayWeaponTelegraph>() };
        charging.transitions = new[] { new AITransition { decision = waited, stateIfTrue = ai.remainState, stateIfFalse = flying } };
        ai.currState = waiting;

        Game.Play("wait:5");
        Assert.Same(waiting, ai.currState);
        Game.Play("wait:1");
        Assert.Same(charging, ai.currState);
        Assert.Equal(0, ai.timeInState);
        // Entering charging ran its start action, so the telegraph is playing.
        Assert.Equal(TelegraphState.Playing, ai.weaponController[0].weaponTelegraph.state);
        Game.Play("wait:1");
        Assert.Same(flying, ai.currState);
    }

    [Fact]
    public void CircularShotsOrbitTheirOriginAndKeepCirclingOnceItIsGone()
    {
        Game.Start();
        var gunship = Game.Spawn(Game.Find<WaveSpawnController>().spawnableEnemies[1], 50, 50);
        Game.Play("wait:1");
        // Fired by hand, the gunship's weapon gives a circular mover orbiting the gunship.
        gunship.GetComponent<AIStateController>().weaponController[0].FireWeapon();
        var mine = Game.All<CircularMovementController>().First();
        Game.Play("wait:30");
        Vector3 offset = mine.transform.position - mine.center.position;
        Assert.InRange(offset.magnitude, 4, 30);
        Assert.True(offset.x > 1, "a quarter turn moves the mine sideways");
        Vector3 center = mine.center.position;
        // After the gunship dies the mine keeps moving, no closer to the old center than its
        // earlier radius.
        Game.Kill(gunship);
        Vector3 before = mine.transform.position;
        Game.Play("wait:30");
        Assert.NotEqual(before.x, mine.transform.position.x);
        Assert.InRange((mine.transform.position - center).magnitude, offset.magnitude, 60);
    }
}
