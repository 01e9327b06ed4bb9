/*
 * Tests fists, guns, kills, player death, pickups and the gangster wave in level 1. Level1 reaches
 * the level through the main menu, the level selection and the objective screens, rather than
 * through Session.Play. Each test then scripts steps through Run and checks components found by
 * name. The static properties look up the gangster, the player's fight, health and IK components,
 * the gameplay script, the health bar and the last sound effect on every read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    /// <summary>
    /// Level 1 from the main menu, past its loading screen and objective; the attack button back, as a
    /// checkpoint that enables the weapon gives it (the tutorial hides it at the start).
    /// </summary>
    static Session Level1()
    {
        var game = new Session();
        game.Run("send MainMenu Play", "send ModeSelection NormalModeClicked", "send LevelSelection/LevelPanel1/1 OnClick",
            "frames 250", "send HUD OnPressObjectiveBtn", "send HUD OnPressObjectiveOK", "send HUD EnableCurrentWeaponBtn");
        return game;
    }

    static HealthEnemy Gangster { get { return Session.Find<HealthEnemy>("level1Gangster"); } }
    static PlayerFightHandler Fight { get { return Session.Find<PlayerFightHandler>("Player"); } }
    static HealthPlayer Health { get { return Session.Find<HealthPlayer>("Player"); } }
    static GameplayScript Gameplay { get { return Session.Find<GameplayScript>("Gameplay"); } }
    static float HealthBar { get { return Session.Find<Slider>("HUD/healthBar").value; } }
    /// <summary>
    /// The ?. operator makes LastSound null, rather than throwing, when the effects source has
    /// played no one-shot yet.
    /// </summary>
    static string LastSound { get { return Session.Find<AudioSource>("SoundManager/Effects").lastOneShot?.name; } }

    [Fact]
    public void HeldAttackHitsTheGangsterInReachWithTheFists()
    {
        Session game = Level1();
        // The gangster is moved to 100 0 1, within reach of the fists. After two frames of held
        // attack, the player's Animator must have Attack set.
        game.Run("move level1Gangster 100 0 1", "send HUD press_Attack", "frames 2");
        Assert.True(Session.Find<Animator>("Player").GetBool("Attack"));
        game.Run("send Player MeleeDamageEnemy");
        // The gangster starts at 100 health and loses meleeDamage once; the fist-hit sound is the
        // last one played.
        Assert.Equal(100 - Fight.meleeDamage, Gangster.health);
        Assert.Equal("meleeAttackSound", LastSound);
    }

    [Fact]
    public void AGunShootsAlongTheAimOneHitAShotEvenAtALockedTarget()
    {
        Session game = Level1();
        game.Run("send HUD NextWeapon", "send HUD press_Attack", "frames 1", "send HUD release_Attack");
        // One NextWeapon from the fists selects weapon 1, the assault gun. A single frame of
        // attack fires one shot, which hits the gangster where it stands.
        Assert.Equal(1, Fight.currentWeapon);
        Assert.Equal(100 - Fight.assaultGunDamage, Gangster.health);
        Assert.Equal("assaultGunFireSound", LastSound);

        // Touching the gangster with the fists locks it as the target; the next shot hits it once.
        game.Run("send HUD PreviousWeapon", "touch Player level1Gangster", "send HUD NextWeapon", "frames 10", "send HUD press_Attack", "frames 1");
        Assert.Equal(Gangster.gameObject, PlayerFightHandler.targetedObject);
        // Two shots in total: the locked-target shot takes assaultGunDamage only once, leaving 100
        // - 2 * assaultGunDamage.
        Assert.Equal(100 - 2 * Fight.assaultGunDamage, Gangster.health);
    }

    [Fact]
    public void TheGatlingRunsOutOfBullets()
    {
        Session game = Level1();
        game.Run("move level1Gangster 200 0 0", "send HUD NextWeapon", "send HUD NextWeapon", "send HUD NextWeapon");
        // Three NextWeapon steps from the fists reach weapon 3, the gatling. The gangster was
        // first moved to 200 0 0.
        Assert.Equal(3, Fight.currentWeapon);
        game.Run("send HUD press_Attack", "frames 120");
        // Holding the trigger for 120 frames empties the gatling to 0. Further fire then plays
        // outOfBulletsSound.
        Assert.Equal(0, Fight.gatlingGunBullets);
        Assert.Equal("outOfBulletsSound", LastSound);
        // An empty gun is skipped: the next weapon is the fists.
        game.Run("send HUD release_Attack", "send HUD NextWeapon");
        Assert.Equal(0, Fight.currentWeapon);
    }

    [Fact]
    public void NextWeaponFromTheGatlingBackToTheFistsLeavesTheGunPose()
    {
        Session game = Level1();
        game.Run("send HUD NextWeapon", "send HUD NextWeapon", "send HUD NextWeapon");
        // Holding the gatling puts the IK into its weapon pose; wrapping round to weapon 0 must
        // clear hasWeapon again.
        Assert.True(Session.Find<IKControl>("Player").hasWeapon);
        game.Run("send HUD NextWeapon");
        Assert.Equal(0, Fight.currentWeapon);
        Assert.False(Session.Find<IKControl>("Player").hasWeapon);
    }

    [Fact]
    public void ACarHitsATargetThatNeverDiesWithoutKillingIt()
    {
        Session game = Level1();
        // neverDie is set before the car ever reaches the gangster.
        Gangster.neverDie = true;
        // These are CarTests' boarding steps written inline on this menu-loaded session. Touching
        // VehicleHitTrigger with the gangster is the car's hit.
        game.Run("touch Player Door", "send HUD onPressDriveButton", "frames 60",
            "send Player PlayerAnimEventListener 5", "send Player PlayerAnimEventListener 1", "frames 100",
            "send HUD onPressAccelerateForward", "frames 60", "touch level1Gangster VehicleHitTrigger", "frames 1");
        Assert.True(Gangster.isAlive);
        // The hit must leave the gangster alive at its full 100 health and add nothing to the kill
        // count.
        Assert.Equal(100, Gangster.health);
        Assert.Equal(0, Gameplay.enemiesKilled);
    }

    [Fact]
    public void AKilledGangsterDiesAndCounts()
    {
        Session game = Level1();
        // The tutorial's remaining kill count is read before the kill, because the kill lowers it
        // by one.
        int tutorialKills = Gameplay.tutorialManger.KillAmount;
        game.Run("move level1Gangster 100 0 1", "send Player MeleeDamageEnemy 100");
        Assert.False(Gangster.isAlive);
        Assert.Equal(1, Gameplay.enemiesKilled);
        Assert.Equal(tutorialKills - 1, Gameplay.tutorialManger.KillAmount);
        // The ragdoll faces the player and is pushed away from it.
        GameObject ragdoll = Engine.LiveObjects().Single(go => go.name == "GangsterRagdoll(Clone)");
        Assert.True(ragdoll.GetComponent<Rigidbody>().velocity.z > 0f);

        game.Run("frames 100");
        // After 100 frames the dead gangster's object is gone.
        Assert.Null(GameObject.Find("level1Gangster"));
        game.Run("send Player MeleeDamageEnemy 100");
        // Another hit after death adds no kill, so the count stays at 1.
        Assert.Equal(1, Gameplay.enemiesKilled);
    }

    [Fact]
    public void GangsterHitsKillThePlayerAndTheCrashMenuOpens()
    {
        Session game = Level1();
        game.Run("move level1Gangster 100 0 1.5", "send level1Gangster MeleeDamageEnemy");
        Assert.Equal(90, Health.health);
        // The test expects the bar to show health / 2: 90 gives 45 here, and 200 gives 100 in the
        // box test.
        Assert.Equal(45f, HealthBar);

        // Each hit takes 10, so nine more, ten in all, bring the player from 100 to 0.
        for (int i = 0; i < 9; i++) game.Run("send level1Gangster MeleeDamageEnemy");
        Assert.Contains("GangsterEvent:PlayerKilled:Level1", game.Output);
        Assert.Null(GameObject.Find("Player"));
        // Right after the death the state is still GAMEPLAY; the crash follows only after 200 more
        // frames.
        Assert.Contains("state: GAMEPLAY", game.Run("show"));

        string crashed = game.Run("frames 200", "show");
        // With no cross-promotion available, a message is logged and the crash menu opens with
        // "You Died!".
        Assert.Contains("Tapdaq: CPCategory cross-promotion not available", crashed);
        Assert.Contains("state: CRASHED", crashed);
        Assert.Contains("LevelCrashMenuNew(Clone)/reasonText: You Died!", crashed);
    }

    [Fact]
    public void AShownCrossPromotionHandsBackToTheCrashMenuWhenClosed()
    {
        Session game = Level1();
        // The availability lives on the shared TapdaqManager instance. The finally block turns it
        // back off, so the tests that follow see it unavailable again.
        Tapdaq.TapdaqManager.Instance.SetAvailable(Tapdaq.AdTypes.CPCategory, true);
        try
        {
            // At 10 health, the single 10-point hit kills the player.
            Health.health = 10;
            string shown = game.Run("move level1Gangster 100 0 1.5", "send level1Gangster MeleeDamageEnemy", "frames 200", "show");
            Assert.Contains("state: CPCategory", shown);
            // An available cross-promotion takes the place of the crash menu, which is not shown
            // yet.
            Assert.DoesNotContain("LevelCrashMenuNew", shown);

            // Closing the ad hands back; one frame later the state is CRASHED and the crash menu
            // shows.
            Tapdaq.TapdaqManager.Instance.CrosspromotionAction("Close", Tapdaq.AdTypes.CPCategory);
            string crashed = game.Run("frames 1", "show");
            Assert.Contains("state: CRASHED", crashed);
            Assert.Contains("LevelCrashMenuNew(Clone)/reasonText: You Died!", crashed);
        }
        finally { Tapdaq.TapdaqManager.Instance.SetAvailable(Tapdaq.AdTypes.CPCategory, false); }
    }

    [Fact]
    public void BoxesRefillAmmoAndHealthAndComeBack()
    {
        Session game = Level1();
        game.Run("touch Player AmmoBox");
        Assert.Equal(40, Fight.gatlingGunBullets);
        Assert.Equal(10, Fight.assaultGunBullets);
        // One ammo box sets the gatling to 40 and the assault gun to 10, and the box disappears.
        Assert.Null(GameObject.Find("AmmoBox"));

        game.Run("touch Player HealthBox");
        Assert.Equal(200, Health.health);
        // The health box raises health to 200, which the bar shows as 100.
        Assert.Equal(100f, HealthBar);
        game.Run("frames 590");
        // After 590 frames the health box is still gone.
        Assert.Null(GameObject.Find("HealthBox"));
        game.Run("frames 20", "touch Player HealthBox");
        Assert.NotNull(GameObject.Find("AmmoBox"));
        // Twenty frames later both boxes are back. A second health box at 200 leaves health at
        // 200.
        Assert.Equal(200, Health.health);
    }

    [Fact]
    public void ARocketBoxFillsNoGun()
    {
        Session game = Level1();
        Session.Find<AmmoPickup>("AmmoBox").gun = AmmoPickup.Gun.RocketLauncher;
        game.Run("touch Player AmmoBox");
        // A rocket box changes none of the three guns: each keeps the 10 it starts with.
        Assert.Equal(new[] { 10, 10, 10 }, new[] { Fight.assaultGunBullets, Fight.shotGunBullets, Fight.gatlingGunBullets });
    }

    [Fact]
    public void TheWaveSpawnsThePoolThroughItsSpawners()
    {
        Session game = Level1();
        game.Run("frames 600");
        GameObject[] pool = Session.Find<NewGangsterHandler>("Gangsters").gangstersObj;
        // After 600 frames the pool holds 3 gangsters, all active. The static spawn counter also
        // reads 3.
        Assert.Equal(3, pool.Length);
        Assert.All(pool, g => Assert.True(g.activeSelf));
        Assert.Equal(3, NewGangsterHandler.gangsterSpawned);
        // Every spawned gangster stands at y 0, to three decimals, so the spawners place them on
        // the ground.
        Assert.All(pool, g => Assert.Equal(0f, g.transform.position.y, 3));
    }
}
