/*
 * Registers a builder that assembles the whole Game scene in code: a game controller with a
 * two-source music player, a scrolling background, projectile, player and weapon prefabs, an AI
 * state graph shared by the enemies, a wave spawner, and the HUD, pause, message box, game-over,
 * leaderboard, palette, volume and launch objects. Build wires components by setting their fields
 * directly through small helpers. Later steps reuse objects made earlier, such as the explosion,
 * fire modes, projectiles, player, states and score controller, so steps cannot be moved freely.
 * The static fields keep a few built views so tests can reach them without searching the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// Builds the Game scene in code from the game's classes, as Unity would load it, with blank placeholder art.
public static class GameScene
{
    /// <summary>
    /// Handles that tests read directly; each is overwritten every time Build runs.
    /// </summary>
    public static ModalDisplayController title;
    public static HoldButtonEventHandler fireButton;
    public static ScoreView hudScore;
    public static ListView paletteList;
    public static InputField initials;
    public static AudioMixerParameterView volume;

    public static void Register()
    {
        // Build looks layers up by name, so this list must hold Hero and Enemy before the engine
        // runs the registered builder.
        LayerMask.layerNames = new List<string> { "Default", "Hero", "Enemy" };
        Engine.RegisterScene("Game", Build);
    }

    /// <summary>
    /// Builds every object in one pass, taking references from objects made earlier in the same
    /// pass.
    /// </summary>
    static void Build()
    {
        var game = Node("GameController");
        // The music player is a child of the game controller and gets two audio sources; the audio
        // test expects consecutive segments to alternate between them.
        var music = Node("Music", game).AddComponent<MusicController>();
        game.AddComponent<GameController>().musicPlayer = music;
        music.audioSource1 = music.gameObject.AddComponent<AudioSource>();
        music.audioSource2 = music.gameObject.AddComponent<AudioSource>();
        var theme = Node("Theme", music.gameObject).AddComponent<Track>();
        theme.trackName = "theme";
        // The intro lasts 4 and hands over to the loop, which lasts 8 and names itself as next, so
        // the theme plays the intro once and then repeats the loop. The audio test expects start
        // times of start+4, start+12 and start+20.
        theme.trackSegments.Add(new TrackSegment { clip = Clip("intro", 4), tag = "intro", nextSegment = "loop" });
        theme.trackSegments.Add(new TrackSegment { clip = Clip("loop", 8), tag = "loop", nextSegment = "loop" });
        Node("EventController").AddComponent<EventController>();

        var camera = Node("Main Camera").AddComponent<Camera>();
        // Centred at x=56, the x the hero spawner uses, with an orthographic half-height of 100.
        camera.orthographicSize = 100;
        camera.transform.position = new Vector3(56, 0, -10);
        var background = Node("Background").AddComponent<ScrollingBackground>();
        background.isScrolling = true;
        background.scrollSpeed = 0.1f;
        // Four UV corners give the scrolling component UVs to shift; tests read uv[0].y to see it
        // move or freeze.
        background.GetComponent<MeshFilter>().mesh = new Mesh { uv = new[] { Vector2.zero, new Vector2(1, 0), new Vector2(0, 1), Vector2.one } };

        var explosion = Node("Explosion");
        explosion.AddComponent<EffectController>();
        explosion.AddComponent<Animator>();
        // One explosion prefab is shared by the bomb, the player and every enemy.
        Engine.MakePrefab(explosion);
        // One fire-mode asset of each kind is shared by every gun that uses it.
        var consecutive = Asset<ConsecutiveFireModeController>();
        var simultaneous = Asset<SimultaneousFireModeController>();

        // Projectile turns the target layer into the hit mask, so player shots hit only Enemy and
        // enemy shots hit only Hero.
        var laser = Projectile("Laser", "Enemy", 3);
        laser.AddComponent<StandardDamageController>().damage = 1;
        var bomb = Projectile("Bomb", "Enemy", 2);
        var blast = bomb.AddComponent<AreaOfEffectDamageController>();
        blast.damage = 3;
        // The bomb deals 3 damage within a radius of 12; the power-up test expects two drones 8
        // units apart to die from one bomb.
        blast.radius = 12;
        blast.explosion = explosion;
        var enemyLaser = Projectile("EnemyLaser", "Hero", 1.5f);
        enemyLaser.AddComponent<StandardDamageController>().damage = 1;
        // The mine is built by hand rather than with Projectile because it moves on a widening
        // circle (speed 180, radius 1, growth 0.05) instead of a straight line; like enemy lasers,
        // it hits only Hero.
        var mine = Node("SpiralMine");
        mine.AddComponent<ProjectileController>().mask = LayerMask.GetMask("Hero");
        var spiral = mine.AddComponent<CircularMovementController>();
        spiral.circleSpeed = 180;
        spiral.circleRadius = 1;
        spiral.circleGrowthSpeed = 0.05f;
        spiral.ignoreBounds = true;
        mine.AddComponent<StandardDamageController>().damage = 1;
        Engine.MakePrefab(mine);

        var player = Node("Player");
        // Hero layer, so that enemy projectiles and enemy collision masks pick out the player.
        player.layer = LayerMask.NameToLayer("Hero");
        var pilot = player.AddComponent<PlayerController>();
        // Nothing here adds a HealthController, so this line expects adding PlayerController to
        // have supplied one.
        player.GetComponent<HealthController>().maxHealth = 5;
        pilot.ec = player.AddComponent<StardustHyperdrive.Controllers.EquipmentController>();
        player.AddComponent<LinearMovementController>().speedX = 1;
        player.AddComponent<Collider2D>().size = new Vector2(4, 4);
        player.AddComponent<AudioSource>();
        player.AddComponent<Explosion>().explosion = explosion;
        player.AddComponent<Animator>();
        player.AddComponent<DamageIndicator>();
        // Two fire points at x=-2 and x=2 face up (angle 0), with rate 0.2; an ammo count of 0
        // means infinite ammo.
        Gun(player, Stats(0.2f, 0), consecutive, laser, 0, -2, 2);
        Engine.MakePrefab(player);

        // No parent and 5 rounds with a single fire point; it becomes the prefab that the bomb
        // pickup equips, which is why tests see x05 after pickup.
        var launcher = Gun(null, Stats(0.5f, 5), simultaneous, bomb, 0, 0).gameObject;
        Engine.MakePrefab(launcher);

        // An empty state used as the stay target of every transition and as each enemy's remain
        // state.
        var remain = Asset<AIState>();
        var down = Asset<AIMoveAction>(a => a.yInput = -1);
        var meander = Asset<AIMeanderAction>();
        var fireOnSight = Asset<AIFireOnSightAction>();
        var constantFire = Asset<AIConstantFireAction>();
        var trackTarget = Asset<AITrackTargetAction>();
        var activated = Asset<AIActivationPositionDecision>();
        var deactivated = Asset<AIDeactivationPositionDecision>();
        var playerDead = Asset<AIPlayerDeathDecision>();
        var waited = Asset<AITimeInStateDecision>(d => d.DurationTrigger = 1.5f);
        // Each state is created with its update actions only; transitions are filled in below,
        // once every state exists, because the graph has cycles such as attack to choose and back.
        var descend = State(down);
        var attack = State(meander, fireOnSight);
        var choose = State();
        var dive = State(Asset<AITrackPlayerAction>(), fireOnSight);
        var leave = State(down);
        var enter = State(down);
        var aim = State(Asset<AIStopAction>());
        var fire = State(constantFire);
        var reload = State(constantFire);
        var wander = State(meander);
        var follow = State(trackTarget);
        var wormHead = State(meander);
        var wormBody = State(trackTarget);
        // Both dive and aim play the weapon telegraph when they start.
        dive.startActions = aim.startActions = new AIAction[] { Asset<AIPlayWeaponTelegraph>() };
        // Drone path: descend until activated, then attack. Attack goes to leave when the player
        // is dead, or to choose once 1.5 has passed in the state. Choose picks at random between
        // attack and dive.
        descend.transitions = new[] { When(activated, attack, remain) };
        attack.transitions = new[] { When(playerDead, leave, remain), When(waited, choose, remain) };
        choose.transitions = new[] { When(Asset<AIRandomDecision>(), attack, dive) };
        dive.transitions = new[] { When(playerDead, leave, remain), When(deactivated, leave, remain) };
        // Gunship path: enter until activated, aim until the telegraph stops, then fire. Fire
        // stays while the shot-count decision holds and otherwise moves to reload. Reload moves to
        // wander when the weapon state is None. Wander leaves when deactivated or aims again after
        // 1.5.
        enter.transitions = new[] { When(activated, aim, remain) };
        aim.transitions = new[] { When(Asset<AIWeaponTelegraphNotPlaying>(), fire, remain) };
        fire.transitions = new[] { When(Asset<AIShotCountDecision>(), remain, reload) };
        reload.transitions = new[] { When(Asset<AIWeaponStateDecision>(d => d.stateToTriggerOn = WeaponState.None), wander, remain) };
        wander.transitions = new[] { When(deactivated, leave, remain), When(waited, aim, remain) };
        // Formation members follow their target and dive when it dies; worm bodies track the
        // segment ahead and become a meandering head when it dies.
        follow.transitions = new[] { When(Asset<AITargetDeadDecision>(), dive, remain) };
        wormHead.transitions = new[] { When(deactivated, leave, remain) };
        wormBody.transitions = new[] { When(Asset<AITargetDeadDecision>(), wormHead, remain) };
        // One Ship asset is shared by all three enemies: activation at 60, deactivation at -70,
        // collision damage 2.
        var ship = Asset<Ship>(s =>
        {
            s.activationPostion = 60;
            s.deactivationPosition = -70;
            s.collisionDamage = 2;
        });

        // Drone: health 2, 10 points, speed 0.5, starting in descend.
        var drone = Enemy("Drone", 2, 10, 0.5f, ship, descend, remain, explosion);
        // Angle 180 points the single fire point down and puts it at y=-2. Gun can register the
        // weapon with the AI because Enemy has already added the AIStateController.
        var droneGun = Gun(drone, Stats(1, 0), simultaneous, enemyLaser, 180, 0);
        var droneTelegraph = drone.AddComponent<SingleAnimationWeaponTelegraphController>();
        // Uses the Animator that Enemy added.
        droneTelegraph.anim = drone.GetComponent<Animator>();
        droneTelegraph.animationToTrigger = "telegraph";
        droneGun.weaponTelegraph = droneTelegraph;
        Engine.MakePrefab(drone);
        var gunship = Enemy("Gunship", 6, 50, 0.3f, ship, enter, remain, explosion);
        // Two fire points at x=-3 and x=3 drop spiral mines, 3 rounds at rate 0.5.
        var gunshipGun = Gun(gunship, Stats(0.5f, 3), simultaneous, mine, 180, -3, 3);
        gunshipGun.useThisTransformAsProjectileOrigin = true;
        var gunshipTelegraph = gunship.AddComponent<SingleAnimationAndSFXWeaponTelegraphController>();
        gunshipTelegraph.anim = gunship.GetComponent<Animator>();
        gunshipTelegraph.animationToTrigger = "telegraph";
        gunshipTelegraph.audioSource = gunship.GetComponent<AudioSource>();
        gunshipTelegraph.sfx = Clip("warning");
        gunshipGun.weaponTelegraph = gunshipTelegraph;
        Engine.MakePrefab(gunship);
        // A worm segment starts as a head; the worm spawner moves the other segments into
        // wormBody.
        var worm = Enemy("WormSegment", 1, 5, 0.5f, ship, wormHead, remain, explosion);
        Engine.MakePrefab(worm);

        // Heals 2: after 3 damage on the player's 5 health, health goes from 2 to 4, which is the
        // 0.8 the power-up test expects.
        var healthPickup = Pickup("HealthPickup", Asset<HealthPowerUpController>(p => p.healthAmount = 2));
        var bombPickup = Pickup("BombPickup", Asset<EquipmentPowerUpController>(p =>
        {
            // The pickup carries the launcher prefab, so the equipped bomb has the launcher's 5
            // rounds.
            p.weaponPrefab = launcher;
            p.weaponIcon = new Sprite { name = "bomb" };
        }));
        var waves = Node("WaveSpawner").AddComponent<WaveSpawnController>();
        waves.rateOfEnemySpawn = 1;
        waves.chanceOfSpawn = 3;
        waves.rateOfPickupSpawn = 10;
        // Tests index this list, so order matters. Index 0 is the plain drone spawner, which
        // places drones at y=95 with x from 10 to 100.
        waves.spawnableEnemies.Add(Spawner(drone, 10, 100, 95));
        // Later spawners unlock at waves 2, 3 and 4, all on the line y=95, just below the camera's
        // top edge at 100.
        waves.spawnableEnemies.Add(Asset<SingletonSpawnController>(s =>
        {
            s.ObjectToSpawn = gunship;
            s.unlockAtWave = 2;
            s.xMin = 30;
            s.xMax = 80;
            s.yMin = s.yMax = 95;
        }));
        waves.spawnableEnemies.Add(Asset<FormationSpawnController>(s =>
        {
            // Drones serve as both head and members; the 5 members start in follow, with offset 6.
            s.formationHead = s.formationMember = drone;
            s.unlockAtWave = 3;
            s.xMin = 30;
            s.xMax = 80;
            s.yMin = s.yMax = 95;
            s.formationState = follow;
            s.memberCount = 5;
            s.offset = 6;
        }));
        // Five segments with offset 4; segments other than the head start in wormBody.
        waves.spawnableEnemies.Add(Asset<WormSpawnController>(s =>
        {
            s.objectToSpawn = worm;
            s.unlockAtWave = 4;
            s.xMin = 10;
            s.xMax = 50;
            s.yMin = s.yMax = 95;
            s.wormState = wormBody;
            s.wormLength = 5;
            s.offset = 4;
        }));
        // Tests index pickups too: 0 is the bomb and 1 is health. Both appear at y=90 with x from
        // 20 to 90.
        waves.spawnablePickups.Add(Spawner(bombPickup, 20, 90, 90));
        waves.spawnablePickups.Add(Spawner(healthPickup, 20, 90, 90));

        var hud = Node("HUD");
        var score = hud.AddComponent<ScoreController>();
        hud.AddComponent<MultiplierView>().multiplyerText = Label("Multiplier", hud, "x01");
        // ScoreText puts the ScoreView on the HUD object itself, with a child label.
        hudScore = ScoreText(hud, score);
        var health = Node("HealthView", hud);
        health.AddComponent<HealthView>().hpBarSlider = health.AddComponent<Slider>();
        var equipment = Node("EquipmentView", hud).AddComponent<EquipmentView>();
        equipment.powerUpImage = Node("Icon", equipment.gameObject).AddComponent<Image>();
        // Hidden until a bomb is equipped; the power-up test expects it hidden again once the
        // bombs are used up.
        equipment.powerUpImage.enabled = false;
        equipment.powerUpCount = Label("Count", equipment.gameObject, "x00");

        var input = Node("InputController").AddComponent<InputController>();
        fireButton = Node("FireButton", hud).AddComponent<HoldButtonEventHandler>();
        // The held event of the fire button calls the input controller's primary shot.
        fireButton.OnButtonHeld.AddListener(input.ShootPrimary);
        // Modal creates every menu hidden, so the pause menu and title start hidden.
        Node("PauseController").AddComponent<PauseController>().pauseMenu = Modal("PauseMenu");
        title = Modal("Title");

        var box = Node("MessageBox");
        var view = box.AddComponent<MessageBoxView>();
        var portrait = Node("Portrait", box);
        view.portrait = portrait.AddComponent<Image>();
        view.portraits = new[] { new Sprite { name = "orange" }, new Sprite { name = "purple" } };
        portrait.AddComponent<Animator>();
        portrait.AddComponent<MessagePortraitController>();
        view.messageText = Node("Message", box).AddComponent<TypeText>();
        // The typing component writes into a Text on its own object; the audio test checks that a
        // new SetText restarts the typing.
        view.messageText.textBox = view.messageText.gameObject.AddComponent<Text>();
        view.subText = Label("SubText", box, "");
        view.options = Node("Options", box);
        // Deactivated only after every child reference is set, so the view is fully wired while
        // hidden.
        box.SetActive(false);
        var messageBox = Node("MessageBoxController").AddComponent<MessageBoxController>();
        messageBox.view = view;

        var level = Node("LevelController").AddComponent<LevelController>();
        // xMin and xMax are both 56, so the player appears at (56, -80), under the camera's x; the
        // pause test expects x=56 after launch.
        level.heroStartSpawner = Spawner(player, 56, 56, -80);
        level.score = score;
        level.EnemySpawner = waves;
        level.messageBox = messageBox;

        var mixer = new AudioMixer { name = "Master" };
        // The volume view and the tests read and write this exposed parameter by the name
        // MusicVolume, starting at 0.
        mixer.exposedParameters["MusicVolume"] = 0;
        var ads = Node("AdController").AddComponent<AdController>();
        // Two snapshots on the same mixer; after a continue, the game-over test expects normal to
        // be the mixer's current snapshot.
        ads.normal = new AudioMixerSnapshot { name = "Normal", audioMixer = mixer };
        ads.muted = new AudioMixerSnapshot { name = "Muted", audioMixer = mixer };
        var gameOver = Node("GameOver").AddComponent<GameOverController>();
        gameOver.anim = gameOver.gameObject.AddComponent<Animator>();
        gameOver.gameOverScreen = Modal("GameOverScreen");
        // Adds a second ScoreView, this one on the game-over screen, driven by the same score
        // controller as the HUD.
        gameOver.finalScoreView = ScoreText(gameOver.gameOverScreen.gameObject, score);
        gameOver.adText = Node("AdOffer", gameOver.gameOverScreen.gameObject);
        // Hidden until a game over with an ad available.
        gameOver.adText.SetActive(false);
        gameOver.adController = ads;

        var board = Node("LeaderBoard").AddComponent<LocalLeaderBoardController>();
        board.score = score;
        board.entryModal = Modal("ScoreEntry");
        initials = Node("Initials", board.entryModal.gameObject).AddComponent<InputField>();
        // The capitalizer watches the initials field; the menu test types abc and reads ABC.
        initials.gameObject.AddComponent<InputCapitalizer>().input = initials;
        board.initialInput = initials;
        board.listModal = Modal("ScoreList");
        board.listView = Node("List", board.listModal.gameObject).AddComponent<ListView>();
        // The row template is made directly with a RectTransform rather than through Node, then
        // made a prefab for the list view to copy.
        board.listPrefab = new GameObject("ScoreRow", typeof(RectTransform));
        var row = board.listPrefab.AddComponent<ScoreEntryView>();
        row.rankText = Label("Rank", row.gameObject, "");
        row.nameText = Label("Name", row.gameObject, "");
        row.scoreText = Label("Score", row.gameObject, "");
        row.highlight = Node("Highlight", row.gameObject).AddComponent<Image>();
        Engine.MakePrefab(board.listPrefab);

        var palettes = Node("PaletteSelector").AddComponent<PaletteSelectorController>();
        palettes.view = paletteList = Node("PaletteList").AddComponent<ListView>();
        palettes.paletteListItemPrefab = new GameObject("PaletteItem", typeof(RectTransform));
        var item = palettes.paletteListItemPrefab.AddComponent<PaletteDetailView>();
        item.paletteName = Label("Name", item.gameObject, "");
        item.selectedIndicator = Node("Selected", item.gameObject).AddComponent<Image>();
        // Hidden until this palette is the selected one.
        item.selectedIndicator.enabled = false;
        Engine.MakePrefab(item.gameObject);
        // All three palettes are unlocked, and each lookup texture is named after its palette;
        // tests read that name back from the global _PaletteTexture and expect the first, Classic,
        // by default.
        foreach (var name in new[] { "Classic", "Neon", "Mono" })
        {
            palettes.palettes.Add(Asset<Palette>(p =>
            {
                p.paletteName = name;
                p.isUnlocked = true;
                p.lookupImage = new Texture2D { name = name };
            }));
        }
        volume = Node("MusicVolume").AddComponent<AudioMixerParameterView>();
        volume.audioMixer = mixer;
        // Must match the parameter name exposed on the mixer above.
        volume.mixerParameter = "MusicVolume";
        volume.uiSlider = volume.gameObject.AddComponent<Slider>();

        var launch = Node("LaunchSequence");
        var animations = launch.AddComponent<AnimationPlayer>();
        animations.title = title;
        animations.gameOver = gameOver;
        animations.launchEvent = launch.AddComponent<AnimationTriggerableEvent>();
        animations.launchText = launch.AddComponent<AnimationTriggerableText>();
        // The launch test expects this label to read GET READY and the launch clip to play once.
        animations.launchText.textBox = Label("LaunchText", launch, "");
        animations.launchSound = launch.AddComponent<AnimationTriggerableAudioSource>();
        animations.launchSound.audioSource = launch.AddComponent<AudioSource>();
        animations.launchSound.audioClip = Clip("launch");
    }

    /// <summary>
    /// Passes false so the child keeps its local coordinates rather than its world position; with
    /// no parent, the object stays at the root.
    /// </summary>
    static GameObject Node(string name, GameObject parent = null)
    {
        var node = new GameObject(name);
        node.transform.SetParent(parent?.transform, false);
        return node;
    }

    /// <summary>
    /// Every modal starts hidden.
    /// </summary>
    static ModalDisplayController Modal(string name)
    {
        var modal = Node(name).AddComponent<ModalDisplayController>();
        modal.isVisible = false;
        return modal;
    }

    /// <summary>
    /// Child object with a Text component already holding the given string.
    /// </summary>
    static Text Label(string name, GameObject parent, string text)
    {
        var label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Adds the view to the parent itself, not to a child. A count speed of 500 means
    /// ScoreView.Update climbs 500 points per second of frame time.
    /// </summary>
    static ScoreView ScoreText(GameObject parent, ScoreController score)
    {
        var view = parent.AddComponent<ScoreView>();
        view.score = score;
        view.countSpeed = 500;
        view.scoreText = Label("Score", parent, "0");
        return view;
    }

    /// <summary>
    /// Mono clip at 44100 Hz whose sample count is seconds × 44100, truncated: the default 0.5
    /// gives 22050 samples, and the theme's 4 gives 176400.
    /// </summary>
    static AudioClip Clip(string name, float seconds = 0.5f)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    /// <summary>
    /// Creates the instance, then runs the optional setup on it; with no setup, the asset keeps its
    /// defaults.
    /// </summary>
    static T Asset<T>(Action<T> setup = null) where T : ScriptableObject, new()
    {
        var asset = ScriptableObject.CreateInstance<T>();
        setup?.Invoke(asset);
        return asset;
    }

    /// <summary>
    /// A state that holds only update actions; callers set transitions and start actions
    /// afterwards.
    /// </summary>
    static AIState State(params AIAction[] updateActions)
    {
        return Asset<AIState>(s => s.updateActions = updateActions);
    }

    /// <summary>
    /// Decision true leads to stateIfTrue, false to stateIfFalse; passing remain as one branch
    /// means stay put on that outcome.
    /// </summary>
    static AITransition When(AIDecision decision, AIState stateIfTrue, AIState stateIfFalse)
    {
        return new AITransition { decision = decision, stateIfTrue = stateIfTrue, stateIfFalse = stateIfFalse };
    }

    /// <summary>
    /// An ammo count of 0 turns on infinite ammo, and any other count is finite; each weapon gets
    /// its own shot clip.
    /// </summary>
    static Weapon Stats(float rateOfFire, int ammoCount)
    {
        return Asset<Weapon>(w =>
        {
            w.rateOfFire = rateOfFire;
            w.ammoCount = ammoCount;
            w.infiniteAmmo = ammoCount == 0;
            w.fireSound = Clip("shot");
        });
    }

    /// <summary>
    /// Each x in pointsX becomes one fire point. Points sit at y=2 when the angle is 0 and at y=-2
    /// for any other angle, and are rotated by the angle about z. Registration with the AI is
    /// skipped when ship is null or has no AIStateController.
    /// </summary>
    static WeaponController Gun(GameObject ship, Weapon stats, FireModeController fireMode, GameObject projectile, float angle, params float[] pointsX)
    {
        var weapon = Node("Weapon", ship).AddComponent<WeaponController>();
        weapon.weaponStats = stats;
        weapon.fireMode = fireMode;
        weapon.projectlie = projectile;
        foreach (var x in pointsX)
        {
            var point = Node("FirePoint", weapon.gameObject).AddComponent<FirePointController>();
            point.transform.localPosition = new Vector3(x, angle == 0 ? 2 : -2, 0);
            point.transform.localRotation = Quaternion.Euler(0, 0, angle);
            point.anim = point.gameObject.AddComponent<Animator>();
            weapon.lasers.Add(point);
        }
        ship?.GetComponent<AIStateController>()?.weaponController.Add(weapon);
        return weapon;
    }

    /// <summary>
    /// Moves at the same speed on both axes, ignores bounds, and hits only the target layer; it is
    /// returned as a prefab.
    /// </summary>
    static GameObject Projectile(string name, string target, float speed)
    {
        var projectile = Node(name);
        projectile.AddComponent<ProjectileController>().mask = LayerMask.GetMask(target);
        var movement = projectile.AddComponent<LinearMovementController>();
        movement.speedX = movement.speedY = speed;
        movement.ignoreBounds = true;
        Engine.MakePrefab(projectile);
        return projectile;
    }

    /// <summary>
    /// Every enemy gets the Enemy layer, a 4×4 collider, movement at speed on both axes, an AI
    /// starting in state, and collision damage from stats that hits only Hero.
    /// </summary>
    static GameObject Enemy(string name, float health, int points, float speed, Ship stats, AIState state, AIState remain, GameObject explosion)
    {
        var enemy = Node(name);
        enemy.layer = LayerMask.NameToLayer("Enemy");
        enemy.AddComponent<EnemyController>().points = points;
        // Nothing here adds a HealthController, so this line expects adding EnemyController to
        // have supplied one.
        enemy.GetComponent<HealthController>().maxHealth = health;
        enemy.AddComponent<Collider2D>().size = new Vector2(4, 4);
        enemy.AddComponent<AudioSource>();
        var movement = enemy.AddComponent<LinearMovementController>();
        movement.speedX = movement.speedY = speed;
        // Added before any Gun call, so Gun can find it and register its weapon.
        var ai = enemy.AddComponent<AIStateController>();
        ai.currState = state;
        ai.remainState = remain;
        ai.enemyStats = stats;
        var collision = enemy.AddComponent<DamageOnCollisionController>();
        collision.layerMask = LayerMask.GetMask("Hero");
        collision.stats = stats;
        collision.health = enemy.GetComponent<HealthController>();
        enemy.AddComponent<Explosion>().explosion = explosion;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<DamageIndicator>();
        return enemy;
    }

    /// <summary>
    /// Falls with speed 0.25 under a constant downward input and plays a pickup clip when
    /// collected.
    /// </summary>
    static GameObject Pickup(string name, PowerUpController powerUp)
    {
        var pickup = Node(name);
        var controller = pickup.AddComponent<PickUpController>();
        controller.powerUp = powerUp;
        controller.pickUpSound = Clip("pickup");
        var movement = pickup.AddComponent<LinearMovementController>();
        movement.speedY = 0.25f;
        movement.constantInput = new Vector2(0, -1);
        Engine.MakePrefab(pickup);
        return pickup;
    }

    /// <summary>
    /// yMin equals yMax, so every spawn lands on the horizontal line y, with x between xMin and
    /// xMax.
    /// </summary>
    static SimpleSpawnController Spawner(GameObject prefab, float xMin, float xMax, float y)
    {
        return Asset<SimpleSpawnController>(s =>
        {
            s.ObjectToSpawn = prefab;
            s.xMin = xMin;
            s.xMax = xMax;
            s.yMin = s.yMax = y;
        });
    }
}
