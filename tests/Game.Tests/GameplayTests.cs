/*
 * Tests the game flow around play: loading a level, the objective panel, the level timer, the
 * out-of-time popup, joystick walking, jetpack flight and fuel, and the pause menu. Each test
 * starts a Session, scripts steps through Run and checks the returned listing, UserPrefs or
 * components found by name. The static properties read the player's transform, the jetpack's fuel
 * bar, the HUD's fly flag and the music source's mute on every read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    static Transform Player { get { return GameObject.Find("Player").transform; } }
    // Read through the jetpack: the tutorial hides the fly button while flying.
    static Image FuelBar { get { return Session.Find<PlayerHandler>("Player").LeftJectPackEffect.GetComponent<JetPackCountDown>().RefillBar; } }
    static bool Flying { get { return Session.Find<HUDMenuEventListner>("HUD").isFlyMode; } }
    /// <summary>
    /// This is the mute flag of the AudioSource on the SoundManager object, the one that plays the
    /// music.
    /// </summary>
    static bool MusicMuted { get { return Session.Find<AudioSource>("SoundManager").mute; } }

    [Fact]
    public void ChoosingLevelOneLoadsTheLevelWithItsHud()
    {
        Session game = Session.ChooseLevel(1);
        // The cash is set while the loading screen is up, and the HUD label shows it once the
        // level is in.
        UserPrefs.totalCash = 1500;
        string loading = game.Run("show", "frames 30", "show");
        Assert.Contains("Loading/title: Loading", loading);
        Assert.Contains("LevelStart:Level1", loading);
        // The music stays muted while loading.
        Assert.True(MusicMuted);

        // 30 + 220 = 250 frames in all, as many as FightTests wait for level 1 to load.
        string level = game.Run("frames 220", "send HUD OnPressObjectiveBtn", "show");
        Assert.Contains("state: GAMEPLAY", level);
        Assert.DoesNotContain("Loading/title", level);
        Assert.False(MusicMuted);
        Assert.Contains("HUD/cashLbl: 1500", level);
        Assert.Contains("HUD/ObjectivesPanel/objectiveText: Learn walking, reach to the pointed destinaion using joystick", level);
        // Level 1 uses levels[0]: the player must stand exactly on that level's StartPosition.
        Assert.Equal(Session.Find<LevelSpawnHandler>("Levels").levels[0].GetComponent<LevelData>().StartPosition.position, Player.position);
    }

    [Fact]
    public void TheObjectivePanelHoldsTheGameUntilOk()
    {
        Session game = Session.Play(7);
        // objectives is zero-based, so level 7 shows objectives[6].
        Assert.Contains("objectiveText: " + InstructionTextContainer.objectives[6], game.Run("send HUD OnPressObjectiveBtn", "show"));
        Vector3 at = Player.position;
        game.Run("axis VerticalJoystick 1", "frames 30");
        // While the objective panel is open, 30 frames of forward joystick input leave the player
        // in place.
        Assert.Equal(at, Player.position);

        Assert.DoesNotContain("objectiveText", game.Run("send HUD OnPressObjectiveOK", "frames 30", "axis VerticalJoystick 0", "show"));
        // After OK, the same 30 frames move the player more than 2 units along z; the joystick is
        // released in the same Run.
        Assert.True(Player.position.z > at.z + 2f);
    }

    [Fact]
    public void ATimedLevelCountsDownOnTheHud()
    {
        Session game = Session.Play(10);
        Assert.Contains("HUD/timerLabel: 1 : 55", game.Run("show"));
        // Level 10 starts at 1 : 55, and the test expects 600 frames to take ten seconds off,
        // leaving 1 : 45.
        Assert.Contains("HUD/timerLabel: 1 : 45", game.Run("frames 600", "show"));
        // Level 9 starts its own Session and shows no timer.
        Assert.DoesNotContain("timerLabel", Session.Play(9).Run("show"));
    }

    [Fact]
    public void TheOutOfTimePopupMutesSoundUntilItIsSkipped()
    {
        Session game = Session.Play(1);
        game.Run("send HUD OnPressObjectiveOK", "send Gameplay OutofTime", "frames 1");
        // The out-of-time popup switches UserPrefs.isSound off, and skipping it switches it back
        // on.
        Assert.False(UserPrefs.isSound);
        // The HUD is listed again once the popup is skipped.
        Assert.Contains("HUD/", game.Run("send LevelOutOfTime(Clone) btnSkipClicked", "frames 1", "show"));
        Assert.True(UserPrefs.isSound);
    }

    [Fact]
    public void TheJoystickMovesAndTurnsThePlayer()
    {
        Session game = Session.Play(1);
        Vector3 start = Player.position;
        game.Run("axis VerticalJoystick 1", "frames 60");
        // Sixty frames of forward input must move the player 4.5 to 5.5 units along z, with x
        // unchanged to three decimals.
        Assert.InRange(Player.position.z - start.z, 4.5f, 5.5f);
        Assert.Equal(start.x, Player.position.x, 3);

        game.Run("axis VerticalJoystick 0", "axis HorizontalJoystick 1", "frames 30", "axis HorizontalJoystick 0");
        Assert.True(Player.position.x > start.x + 2f);
        // Thirty frames of right input move the player more than 2 units along x and turn them to
        // a heading of 45 to 135 degrees, around +x.
        Assert.InRange(Player.eulerAngles.y, 45f, 135f);
    }

    [Fact]
    public void FlyingBurnsTheJetpackFuelUntilItLands()
    {
        Session game = Session.Play(6);
        // The flight starts, Mouse Y climbs for 30 frames, then the player flies forward for 60.
        game.Run("send HUD OnPressFly True", "axis Mouse Y 1", "frames 30", "axis Mouse Y 0", "axis VerticalJoystick 1", "frames 60");
        Assert.True(Flying);
        Assert.True(Player.position.y > 1f);
        // The expected ranges fit a burn of about 1/600 of the tank each frame: 90 frames of
        // flight leave about 0.85.
        Assert.InRange(FuelBar.fillAmount, 0.84f, 0.86f);

        game.Run("frames 505");
        Assert.True(Flying);
        // 90 + 505 = 595 frames leave about 1 - 595/600 ≈ 0.008, still flying.
        Assert.InRange(FuelBar.fillAmount, 0f, 0.01f);

        game.Run("frames 10");
        Assert.False(Flying);
        // Within 10 more frames the fuel is empty and the flight ends.
        Assert.Equal(0f, FuelBar.fillAmount);
        game.Run("frames 120");
        // After 120 frames the player is back on the ground at y 0.
        Assert.Equal(0f, Player.position.y, 3);
    }

    [Fact]
    public void TheJetpackHasNoFuelGaugeInTheTutorials()
    {
        Session game = Session.Play(1);
        // At 700 frames the flight outlasts the roughly 600 frames a tank lasts in level 6, yet it
        // goes on, with the gauge disabled.
        game.Run("send HUD OnPressFly True", "frames 700");
        Assert.True(Flying);
        Assert.False(FuelBar.enabled);
    }

    [Fact]
    public void TouchingTheGroundEndsTheFlightAfterTheTutorials()
    {
        Session game = Session.Play(6);
        game.Run("send HUD OnPressFly True", "frames 10", "touch Player Ground");
        // On level 6, touching Ground ends the flight.
        Assert.False(Flying);
    }

    [Fact]
    public void PauseFreezesPlayUntilResume()
    {
        Session game = Session.Play(10);
        Vector3 at = Player.position;
        string paused = game.Run("send HUD onClickPauseButton", "axis VerticalJoystick 1", "frames 120", "axis VerticalJoystick 0", "show");
        Assert.Contains("state: PAUSED", paused);
        Assert.Contains("PauseMenu(Clone)", paused);
        // The timer stays at level 10's starting 1 : 55 and the player stays put for 120 frames,
        // with the music muted.
        Assert.Contains("HUD/timerLabel: 1 : 55", paused);
        Assert.Equal(at, Player.position);
        Assert.True(MusicMuted);

        string resumed = game.Run("send PauseMenu(Clone) Resume", "frames 60", "show");
        Assert.Contains("state: GAMEPLAY", resumed);
        Assert.DoesNotContain("PauseMenu(Clone)", resumed);
        // After resuming, 60 frames take one second off the timer.
        Assert.Contains("HUD/timerLabel: 1 : 54", resumed);
        Assert.False(MusicMuted);
        // The pause button works again after resuming.
        Assert.Contains("state: PAUSED", game.Run("send HUD onClickPauseButton", "show"));
    }

    [Fact]
    public void PauseSettingsReturnToThePauseAndHomeLeavesTheLevel()
    {
        Session game = Session.Play(1);
        game.Run("send HUD onClickPauseButton", "send PauseMenu(Clone) Settings", "frames 1");
        string back = game.Run("send LevelSettings(Clone) HideMenu", "frames 1", "show");
        Assert.Contains("state: PAUSED", back);
        Assert.Contains("PauseMenu(Clone)", back);
        // Hiding the settings goes back to the pause menu and the PAUSED state, not to play.
        Assert.DoesNotContain("LevelSettings(Clone)", back);

        // Home leaves the level for MAINMENU within two frames.
        Assert.Contains("state: MAINMENU", game.Run("send PauseMenu(Clone) Home", "frames 2", "show"));
        // The level can then be entered again through the menus, as Level1 in FightTests does.
        string again = game.Run("send MainMenu Play", "send ModeSelection NormalModeClicked", "send LevelSelection/LevelPanel1/1 OnClick", "frames 250", "show");
        Assert.Contains("LevelStart:Level1", again);
        Assert.Contains("state: GAMEPLAY", again);
    }
}
