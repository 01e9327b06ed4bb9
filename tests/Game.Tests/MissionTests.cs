/*
 * Plays missions through Session commands: checkpoints, car trips, a route and bombs in several
 * levels, then the complete, rate-us, crash and revive screens that follow. Play starts a level
 * past its objective panel, and GetIn also puts the player in the level's car. CompleteLevelOne,
 * ReplayAndCompleteLevelOne and Fail carry a level to its end screen, with the frame waits those
 * screens need. State is read from the show output, GameplayScript fields and UserPrefs.
 */
using UnityEngine;
using Xunit;

public class MissionTests
{
    /// <summary>The level chosen from the level selection as its button does, played past its objective panel.</summary>
    static Session Play(int level)
    {
        Session game = Session.Play(level);
        game.Run("send HUD OnPressObjectiveOK");
        return game;
    }

    /// <summary>Standing by the level's car, Drive walks the player to the door; the animation events put them in.</summary>
    static Session GetIn(int level)
    {
        Session game = Play(level);
        // The walk gets 60 frames before the two animation events are sent by hand, 5 then 1.
        // After 100 more frames the player must hang under the object named Door, which the car
        // tests treat as being in the car.
        game.Run("touch Player Door", "send HUD onPressDriveButton", "frames 60",
            "send Player PlayerAnimEventListener 5", "send Player PlayerAnimEventListener 1", "frames 100");
        Assert.Equal("Door", Player.parent.name);
        return game;
    }

    static Transform Player { get { return GameObject.Find("Player").transform; } }

    /// <summary>Walks level 1's checkpoints; the level-complete view opens 3 s after the last.</summary>
    static string CompleteLevelOne(Session game)
    {
        // The 182 frames leave two to spare past frame 180, where the checkpoint test sees the
        // view open.
        return game.Run("touch Player Checkpoint", "touch Player Checkpoint2", "touch Player Checkpoint3", "frames 182", "show");
    }

    /// <summary>Retry from the level-complete view, then level one is completed once more.</summary>
    static string ReplayAndCompleteLevelOne(Session game)
    {
        // The retry gets 61 frames and the reload 250 more, as a fresh level does. The objective
        // panel is left open here, yet the checkpoint touches still count.
        game.Run("send LevelComplete(Clone) bttnRetry", "frames 61", "frames 250");
        return CompleteLevelOne(game);
    }

    static string Fail(Session game, int reason)
    {
        // crashReason chooses the crash menu's text, from 0 to 3 in the order
        // TheCrashMenuNamesEachReasonAndRetryReloadsTheLevel lists. The 182 frames let the crash
        // menu open before show runs.
        Gameplay.crashReason = reason;
        return game.Run("send Gameplay LevelFailWithDelay", "frames 182", "show");
    }

    /// <summary>
    /// Transform.Find under Levels also reaches inactive children, which GameObject.Find skips, so
    /// hidden checkpoints and scenes can be checked.
    /// </summary>
    static GameObject InLevel(int level, string name) { return GameObject.Find("Levels").transform.Find("Level" + level + "/" + name).gameObject; }
    static GameplayScript Gameplay { get { return Session.Find<GameplayScript>("Gameplay"); } }
    static Animator PlayerAnimator { get { return Session.Find<Animator>("Player"); } }

    [Fact]
    public void CheckpointsInOrderPayShowTheNextObjectiveAndTheLastEndsLevelOne()
    {
        Session game = Play(1);
        Assert.Contains("HUD/Objective/objText: Walk to the marker", game.Run("show"));

        // The first checkpoint pays 50 coins, hides itself and shows only the second; the third
        // stays hidden until its turn.
        string first = game.Run("touch Player Checkpoint", "show");
        Assert.Contains("coins: 50", first);
        Assert.Contains("HUD/Objective/objText: Walk on to the next marker", first);
        Assert.False(InLevel(1, "Checkpoint").activeSelf);
        Assert.True(InLevel(1, "Checkpoint2").activeSelf);
        Assert.False(InLevel(1, "Checkpoint3").activeSelf);

        game.Run("touch Player Checkpoint2");
        Assert.Contains("HUD/Objective/objText: Pick up the package", game.Run("show"));
        // After the last checkpoint the level is still playing at frame 179, with the
        // bomb-planting animation on.
        string end = game.Run("touch Player Checkpoint3", "frames 179", "show");
        Assert.Contains("state: GAMEPLAY", end);
        Assert.True(PlayerAnimator.GetBool("Plant_Bomb"));
        // The level completes on frame 180. The 100 coins checked next are the first two
        // checkpoints' 50 each.
        Assert.Contains("state: LEVELCOMPLETE", game.Run("frames 1", "show"));
        // Level 1's pick-up ends the level before its coins.
        Assert.Equal(100, UserPrefs.totalCoins);
    }

    [Fact]
    public void WithoutItsTextTheNextObjectiveHidesItsPanel()
    {
        Session game = Play(1);
        // With objText removed, the next objective must not throw, and its panel is hidden
        // instead.
        Session.Find<HUDMenuEventListner>("HUD").objText = null;
        string next = game.Run("touch Player Checkpoint", "show");
        Assert.DoesNotContain("Exception", next);
        Assert.DoesNotContain("HUD/Objective", next);
    }

    [Fact]
    public void EachCheckpointRunsItsAction()
    {
        Session game = Play(5);
        // The first checkpoint of level 5 puts the player in the worker uniform and starts the
        // bomb-planting animation.
        game.Run("touch Player Checkpoint");
        Assert.Equal("WorkerUniform", Gameplay.PlrMat.GetComponent<Renderer>().material.name);
        Assert.True(PlayerHandler.isUniform);
        Assert.True(PlayerAnimator.GetBool("Plant_Bomb"));

        game.Run("touch Player Checkpoint2");
        GameObject guard = InLevel(5, "Guard1");
        Assert.True(guard.activeSelf && InLevel(5, "Guard2").activeSelf);
        Assert.True(guard.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled);
        Assert.True(guard.GetComponent<GangsterFightHandler>().enabled);

        // With a gun (the rifle is loaded), the boss gives up and the money is next.
        game.Run("touch Player Checkpoint3");
        Assert.True(Session.Find<Animator>("Boss").GetBool("HandUp"));
        Assert.NotEqual(0, Session.Find<PlayerFightHandler>("Player").currentWeapon);
        Assert.True(InLevel(5, "Checkpoint4").activeSelf);
        Assert.False(InLevel(5, "Ambush").activeSelf);

        // The last checkpoint shows 500 coins and makes the fence's rigidbody non-kinematic; 180
        // frames later the level is complete.
        string end = game.Run("touch Player Checkpoint4", "show");
        Assert.Contains("coins: 500", end);
        Assert.False(InLevel(5, "Fence").GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("state: LEVELCOMPLETE", game.Run("frames 180", "show"));

        // In level 12 the bomb button is absent until the first checkpoint shows it.
        game = Play(12);
        Assert.DoesNotContain("bombButton", game.Run("show"));
        Assert.Contains("HUD/bombButton: Plant bomb", game.Run("touch Player Checkpoint", "show"));
    }

    [Fact]
    public void WithoutAGunTheHostageCheckpointLeadsToTheAmbush()
    {
        Session game = Play(5);
        PlayerFightHandler fight = Session.Find<PlayerFightHandler>("Player");
        // With all three ammo counts emptied, the weapon stays 0, so the boss checkpoint opens the
        // ambush instead of Checkpoint4.
        fight.assaultGunBullets = fight.shotGunBullets = fight.gatlingGunBullets = 0;
        game.Run("touch Player Checkpoint", "touch Player Checkpoint2", "touch Player Checkpoint3");
        Assert.Equal(0, fight.currentWeapon);
        Assert.True(InLevel(5, "Ambush").activeSelf);
        Assert.False(InLevel(5, "Checkpoint4").activeSelf);

        // Touching the ambush trigger sets the money objective and brings in a third guard.
        Assert.Contains("HUD/Objective/objText: Collect the money", game.Run("touch Player Ambush", "show"));
        Assert.True(InLevel(5, "Guard3").activeSelf);
    }

    [Fact]
    public void TheStopForTheCarHoldsItAndTakesThePlayerOut()
    {
        Session game = GetIn(3);
        Rigidbody car = GameObject.Find("Car").GetComponent<Rigidbody>();
        // The car body touching the stop checkpoint makes the car kinematic, takes the player out,
        // and shows the exit hint and the next objective. The car is released 91 frames later.
        string stopped = game.Run("touch Car/Colliders/Body Checkpoint", "frames 1", "show");
        Assert.True(car.isKinematic);
        Assert.Null(Player.parent);
        Assert.Contains("HUD/ExitBtn/Hint: Get out", stopped);
        Assert.Contains("HUD/Objective/objText: Walk to your house", stopped);
        game.Run("frames 91");
        Assert.False(car.isKinematic);
    }

    [Fact]
    public void AStopForTheCarThatGoesOutStillReleasesTheCar()
    {
        Session game = GetIn(3);
        // With dontDisable off, the checkpoint deactivates itself on the touch. The car is still
        // released 91 frames later, so the release does not depend on the checkpoint staying
        // active.
        InLevel(3, "Checkpoint").GetComponent<CheckPoint>().dontDisable = false;
        Rigidbody car = GameObject.Find("Car").GetComponent<Rigidbody>();
        game.Run("touch Car/Colliders/Body Checkpoint", "frames 1");
        Assert.True(car.isKinematic);
        Assert.False(InLevel(3, "Checkpoint").activeSelf);
        game.Run("frames 91");
        Assert.False(car.isKinematic);
    }

    [Fact]
    public void TheRouteDrivenInOrderMovesTheMarkerOnAndItsLastPointEndsTheLevel()
    {
        Session game = GetIn(7);
        // Builds the show line for one route point's marker.
        string Marker(int i) => "Levels/Level7/Route/Point" + i + "/Marker: marker";
        Assert.Contains(Marker(1), game.Run("show"));
        // Out of order, or on foot, a point doesn't count.
        game.Run("touch Car Point2", "touch Player Point1", "frames 40");
        Assert.Contains(Marker(1), game.Run("show"));

        string next = game.Run("touch Car Point1", "frames 40", "show");
        Assert.Contains(Marker(2), next);
        Assert.DoesNotContain(Marker(1), next);
        // The ?. turns "no sound played yet" into a failed assertion instead of a null-reference
        // exception.
        Assert.Equal("checkpointSound", Session.Find<AudioSource>("SoundManager/Effects").lastOneShot?.name);

        // The third point takes the player out of the car within 2 frames and removes the last
        // marker; 181 frames later the level is complete.
        game.Run("touch Car Point2", "frames 40", "touch Car Point3", "frames 2");
        Assert.Null(Player.parent);
        Assert.DoesNotContain("marker", game.Run("show"));
        Assert.Contains("state: LEVELCOMPLETE", game.Run("frames 181", "show"));
    }

    [Fact]
    public void TheDestinationCompletesItsLevelWhenTheCarArrives()
    {
        Session game = GetIn(8);
        // The player alone does not trigger the destination; only the car arriving does.
        game.Run("touch Player Destination");
        Assert.NotNull(GameObject.Find("Destination"));

        // Once the car arrives, the destination is no longer found among active objects, and the
        // player is out of the car with the character controller disabled.
        game.Run("touch Car Destination", "frames 1");
        Assert.Null(GameObject.Find("Destination"));
        Assert.Null(Player.parent);
        Assert.False(Player.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().enabled);
        Assert.Contains("state: LEVELCOMPLETE", game.Run("frames 183", "show"));
    }

    [Fact]
    public void TheBombOnTheRightCarStartsTheRunawayBombWhichExplodes()
    {
        Session game = Play(12);
        string planted = game.Run("touch Player Checkpoint", "touch Player BossCar", "show");
        Assert.Contains("GangsterEvent:BombPlantedOnCorrectCar:Level12", planted);
        Assert.Contains("HUD/Objective/objText: Run away before the bomb goes off", planted);

        // One second into the runaway trigger the timer reads 0 : 08. The further 545 frames run
        // past its end, when the car is thrown upward, its body hidden and the explosion sound
        // played.
        Assert.Contains("HUD/timerLabel: 0 : 08", game.Run("touch Player RunAway", "frames 60", "show"));
        game.Run("frames 545");
        Assert.True(InLevel(12, "BossCar").GetComponent<Rigidbody>().velocity.y > 0f);
        Assert.False(InLevel(12, "BossCar/Body").activeSelf);
        Assert.Equal("explosionSound", Session.Find<AudioSource>("SoundManager/Effects").lastOneShot?.name);
        Assert.Contains("state: LEVELCOMPLETE", game.Run("frames 180", "show"));
    }

    [Fact]
    public void EnteringTheRunawayTriggerAgainStartsNoSecondCountdown()
    {
        Session game = Play(12);
        game.Run("touch Player Checkpoint", "touch Player BossCar", "touch Player RunAway", "frames 60", "leave Player RunAway");
        // After 120 frames in all, the timer reads 0 : 07. The second entry therefore kept the
        // first countdown running instead of starting again at 0 : 08.
        Assert.Contains("HUD/timerLabel: 0 : 07", game.Run("touch Player RunAway", "frames 60", "show"));
        game.Run("frames 600");
        // The upward speed must match one blast, 10000/1200 (about 8.333), to three decimal
        // places.
        Assert.Equal(10000f / 1200f, InLevel(12, "BossCar").GetComponent<Rigidbody>().velocity.y, 3);
    }

    [Fact]
    public void TheRunawayBombHurtsAPlayerWithinThirtyUnitsAndTheLevelGoesOn()
    {
        Session game = Play(12);
        // The player is moved to 1200 0 90 before planting, within the blast's reach, and 780
        // frames cover the countdown. Health falls to 0, but the state stays GAMEPLAY.
        game.Run("touch Player Checkpoint", "move Player 1200 0 90", "touch Player BossCar", "touch Player RunAway", "frames 780");
        Assert.Equal(0f, Session.Find<Opsive.ThirdPersonController.CharacterHealth>("Player").currentHealth);
        Assert.Contains("state: GAMEPLAY", game.Run("show"));
    }

    [Fact]
    public void TheBombOnTheWrongCarFailsTheLevel()
    {
        Session game = Play(12);
        // The wrong car sets crashReason 3, the last reason in the crash menu's list, and shows
        // the wrong-car scene instead of the runaway trigger. After 320 frames the crash menu
        // names that reason.
        string planted = game.Run("touch Player Checkpoint", "touch Player OtherCar");
        Assert.Contains("GangsterEvent:BombPlantedOnWrongCar:Level12", planted);
        Assert.Equal(3, Gameplay.crashReason);
        Assert.True(InLevel(12, "WrongCarScene").activeSelf);
        Assert.False(InLevel(12, "RunAway").activeSelf);

        string failed = game.Run("frames 320", "show");
        Assert.Contains("state: CRASHED", failed);
        Assert.Contains("LevelCrashMenuNew(Clone)/reasonText: Bomb planted on the wrong car!", failed);
    }

    [Fact]
    public void LevelCompleteOpensAfterTheCrossPromotionPaysUnlocksAndPauses()
    {
        Session game = Play(1);
        // With 2 kills and 1 civilian death the level scores three stars. Completion pays 400 cash
        // (1000 to 1400), raises the first unlock count to 2 and sets the time scale to 0. The
        // view opens even though cross-promotion is unavailable.
        UserPrefs.totalCash = 1000;
        Gameplay.enemiesKilled = 2;
        Gameplay.civiliansDied = 1;
        string done = CompleteLevelOne(game);
        Assert.Contains("Tapdaq: CPCategory cross-promotion not available", done);
        Assert.Contains("state: LEVELCOMPLETE", done);
        Assert.Contains("LevelComplete(Clone)/enemiedKilledTxt: 2", done);
        Assert.Contains("LevelComplete(Clone)/civiliansDiedTxt: 1", done);
        Assert.Contains("LevelComplete(Clone)/Star3Filled: *", done);
        Assert.Contains("progression event: Complete:indoor:LevelComplete:Level1 score 3", done);
        Assert.Equal(1400, UserPrefs.totalCash);
        Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
        Assert.Equal(3, UserPrefs.starsAgainstLevel[0]);
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("HUD/", done);

        // Continue gets 61 frames, logs the continue and level 2's start, makes level 2 current
        // and sets the time scale back to 1.
        string next = game.Run("send LevelComplete(Clone) bttnContinueClicked", "frames 61", "show");
        Assert.Contains("LevelComplete:Level1:Continue", next);
        Assert.Contains("LevelStart:Level2", next);
        Assert.Equal(2, UserPrefs.currentLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RetryReplaysAndHomeReturnsToAWorkingMainMenu()
    {
        Session game = Play(1);
        CompleteLevelOne(game);
        // Retry reloads level 1 and keeps it current. Home after the second completion leaves
        // currentLevel at 2, and Play from the main menu must still reach the mode screen.
        string again = game.Run("send LevelComplete(Clone) bttnRetry", "frames 61", "frames 250");
        Assert.Contains("LevelStart:Level1", again);
        Assert.Equal(1, UserPrefs.currentLevel);

        CompleteLevelOne(game);
        string home = game.Run("send LevelComplete(Clone) bttnHomeClicked", "frames 2", "show");
        Assert.Contains("state: MAINMENU", home);
        Assert.Contains("MainMenu/title: Main menu", home);
        Assert.Equal(2, UserPrefs.currentLevel);
        Assert.Contains("ModeSelection/title", game.Run("send MainMenu Play", "show"));
    }

    [Fact]
    public void EveryThirdCompletionAsksFirstWhetherThePlayerEnjoysTheGame()
    {
        Session game = Play(1);
        // The first two completions open the level-complete view directly. The third shows the
        // enjoy question instead, with the audio muted until it is answered.
        Assert.Contains("LevelComplete(Clone)/title", CompleteLevelOne(game));
        Assert.Contains("LevelComplete(Clone)/title", ReplayAndCompleteLevelOne(game));
        string third = ReplayAndCompleteLevelOne(game);
        Assert.Contains("state: LEVELENJOY", third);
        Assert.Contains("LevelEnjoy(Clone)/title: Enjoying the game?", third);
        Assert.DoesNotContain("LevelComplete(Clone)", third);
        Assert.Equal(0f, AudioListener.volume);

        string no = game.Run("send LevelEnjoy(Clone) onClickNo", "frames 1", "show");
        Assert.Contains("state: LEVELCOMPLETE", no);
        Assert.Contains("LevelComplete(Clone)/title", no);
        Assert.True(UserPrefs.RateUsNeverClicked);
        Assert.Equal(1f, AudioListener.volume);

        game = Play(1);
        // Setting currentLevelForRateUs to 3 makes the new session's first completion ask at once.
        UserPrefs.currentLevelForRateUs = 3;
        CompleteLevelOne(game);
        string yes = game.Run("send LevelEnjoy(Clone) onClickYes", "frames 1", "show");
        Assert.Contains("state: RATEUS", yes);
        Assert.Contains("LevelRateUs(Clone)/title: Rate us", yes);
    }

    [Fact]
    public void RatingOpensTheStorePageThenTheLevelCompleteAndLaterAsksAgainThreeCompletionsOn()
    {
        Session game = Play(1);
        UserPrefs.currentLevelForRateUs = 3;
        CompleteLevelOne(game);
        // Rate opens the game's store page and then the level-complete view. The 400 cash and the
        // unlock count of 2 show that the completion was still paid and counted.
        string rated = game.Run("send LevelEnjoy(Clone) onClickYes", "send LevelRateUs(Clone) onClickRate", "frames 1", "show");
        Assert.Contains("Application.OpenURL: market://details?id=" + Application.identifier, rated);
        Assert.Contains("state: LEVELCOMPLETE", rated);
        Assert.Contains("LevelComplete(Clone)/title", rated);
        Assert.Equal(400, UserPrefs.totalCash);
        Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
        // After rating, the next completion goes straight to the level-complete view.
        Assert.Contains("state: LEVELCOMPLETE", ReplayAndCompleteLevelOne(game));

        game = Play(1);
        UserPrefs.currentLevelForRateUs = 3;
        CompleteLevelOne(game);
        // Later leaves isRatesUS false, and the question returns on the third completion after it.
        Assert.Contains("state: LEVELCOMPLETE", game.Run("send LevelEnjoy(Clone) onClickYes", "send LevelRateUs(Clone) onClickLater", "frames 1", "show"));
        Assert.False(UserPrefs.isRatesUS);
        Assert.Contains("state: LEVELCOMPLETE", ReplayAndCompleteLevelOne(game));
        Assert.Contains("state: LEVELCOMPLETE", ReplayAndCompleteLevelOne(game));
        Assert.Contains("state: LEVELENJOY", ReplayAndCompleteLevelOne(game));
    }

    [Fact]
    public void TheCrashMenuNamesEachReasonAndRetryReloadsTheLevel()
    {
        Session game = Play(1);
        string[] reasons = { "You Died!", "You were detected!", "You were caught!", "Bomb planted on the wrong car!" };
        // Each reason index shows its own text and sets the time scale to 0, and retry puts level
        // 1 back in play.
        for (int reason = 0; reason < reasons.Length; reason++)
        {
            string failed = Fail(game, reason);
            Assert.Contains("state: CRASHED", failed);
            Assert.Contains("LevelCrashMenuNew(Clone)/reasonText: " + reasons[reason], failed);
            Assert.Equal(0f, Time.timeScale);
            string again = game.Run("send LevelCrashMenuNew(Clone) bttnRetry", "frames 61", "frames 250", "send HUD OnPressObjectiveOK", "show");
            Assert.Contains("LevelStart:Level1", again);
            Assert.Contains("state: GAMEPLAY", again);
        }

        Fail(game, 0);
        string home = game.Run("send LevelCrashMenuNew(Clone) bttnHomeClicked", "frames 2", "show");
        Assert.Contains("state: MAINMENU", home);
        Assert.Contains("ModeSelection/title", game.Run("send MainMenu Play", "show"));
    }

    [Fact]
    public void TheCrashMenuMutesThreeSecondsOnAndRetryOrHomeRestoresSound()
    {
        // The volume is set to 1 first, so the mute check does not depend on what an earlier test
        // left.
        AudioListener.volume = 1f;
        Session game = Play(1);
        Fail(game, 0);
        // Counted from the crash menu's opening: after 120 frames (2 s) the sound is still on, and
        // after 190 (just over 3 s) it is muted.
        game.Run("frames 120");
        Assert.Equal(1f, AudioListener.volume);
        game.Run("frames 70");
        Assert.Equal(0f, AudioListener.volume);
        game.Run("send LevelCrashMenuNew(Clone) bttnRetry", "frames 61", "frames 250");
        Assert.Equal(1f, AudioListener.volume);

        Fail(game, 0);
        // Home, like retry, restores the muted volume.
        game.Run("frames 190", "send LevelCrashMenuNew(Clone) bttnHomeClicked", "frames 2");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void ReviveAsksForARewardedVideoAndResumesOnlyWithOne()
    {
        Session game = Play(1);
        Fail(game, 0);
        // Without a video, Revive logs the failure and replaces the crash menu with the no-video
        // popup. Choosing No brings the crash menu back with its reason.
        string none = game.Run("send LevelCrashMenuNew(Clone) btnRevive", "frames 1", "show");
        Assert.Contains("RewardedVideos:Failed", none);
        Assert.Contains("NoVideoAvailable(Clone)/title: No video available", none);
        Assert.DoesNotContain("LevelCrashMenuNew(Clone)", none);
        string closed = game.Run("send NoVideoAvailable(Clone) No", "frames 1", "show");
        Assert.Contains("state: CRASHED", closed);
        Assert.Contains("LevelCrashMenuNew(Clone)/reasonText: You Died!", closed);
        Assert.Contains("LevelStart:Level1", game.Run("send LevelCrashMenuNew(Clone) bttnRetry", "frames 61", "frames 250"));

        game = Play(1);
        Fail(game, 0);
        // With a rewarded video available, Revive resumes play at once, with the HUD shown and the
        // time scale back at 1.
        Tapdaq.TapdaqManager.Instance.SetAvailable(Tapdaq.AdTypes.Rewarded, true);
        try
        {
            string revived = game.Run("send LevelCrashMenuNew(Clone) btnRevive", "frames 1", "show");
            Assert.Contains("RewardedVideos:Success", revived);
            Assert.Contains("state: GAMEPLAY", revived);
            Assert.Contains("HUD/cash", revived);
            Assert.Equal(1f, Time.timeScale);
        }
        finally { Tapdaq.TapdaqManager.Instance.SetAvailable(Tapdaq.AdTypes.Rewarded, false); }
    }
}
