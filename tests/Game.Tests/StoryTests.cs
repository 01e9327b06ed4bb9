/*
 * Plays chosen levels through Session commands and checks their story features: a gangster's
 * dialogue, a bribe weighed against the coins held, a phone call, cut scenes after the gangsters
 * are killed, tutorial steps, a uniform checkpoint and a comic. Most checks read the show output,
 * which has lines made of an element path, a colon and its text. The other checks use Shown, which
 * tells only whether an active object of that name exists.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;
using Xunit;

public class StoryTests
{
    static HUDMenuEventListner Hud { get { return Session.Find<HUDMenuEventListner>("HUD"); } }
    static BribeGangster Gangster { get { return Session.Find<BribeGangster>("BribeGangster"); } }
    static TutorialManager Tutorial { get { return Session.Find<TutorialManager>("Tutorial"); } }
    static bool Shown(string name) { return GameObject.Find(name) != null; }

    [Fact]
    public void TheDialogueTriggerPlaysTheGangstersLinesInTurn()
    {
        Session game = Session.Play(6);
        string first = game.Run("touch Player DialogueTrigger", "frames 10", "show");
        Assert.Contains("dialogueText: Stop right there. Nobody walks past us for free.", first);
        Assert.Contains("dialoguePanel/speakerImage: (them)", first);
        // While the dialogue plays, the joystick is hidden and the trigger object is no longer
        // active.
        Assert.False(Shown("HUD/Joystick"));
        Assert.False(Shown("DialogueTrigger"));

        string second = game.Run("send HUD ZZnextDialogue", "show");
        Assert.Contains("dialogueText: How much?", second);
        Assert.Contains("dialoguePanel/playerImage: (you)", second);
        Assert.DoesNotContain("speakerImage", second);

        Assert.Contains("dialogueText: Fifty coins", game.Run("send HUD ZZnextDialogue", "show"));
        // The fourth advance closes the panel and gives the joystick back.
        Assert.DoesNotContain("dialoguePanel", game.Run("send HUD ZZnextDialogue", "show"));
        Assert.True(Shown("HUD/Joystick"));
    }

    [Fact]
    public void ABribeIsPaidOnlyFromThePriceUpToTheCoinsHeld()
    {
        Session game = Session.Play(6);
        // Coins are set before the gangster is touched, so every bribe is weighed against exactly
        // 100.
        UserPrefs.totalCoins = 100;
        game.Run("touch Player BribeGangster");
        Assert.True(Shown("HUD/bribePanel/bribeButton"));

        // 20 is below the price and only turns the red indicator on. 150 is more than the 100
        // coins held and is refused, so coins stay at 100 and no checkpoint appears.
        game.Run("send Player bribe 20");
        Assert.True(Gangster.red.activeSelf);
        game.Run("send Player bribe 150");
        Assert.False(Gangster.isBribed);
        Assert.Equal(100, UserPrefs.totalCoins);
        Assert.False(Shown("CheckpointAfterBribe"));

        // 50 is accepted: 100 minus 50 leaves 50 shown as cash, the indicator turns green and the
        // bribe panel closes.
        Assert.Contains("HUD/cash: 50", game.Run("send Player bribe 50", "show"));
        Assert.True(Gangster.isBribed);
        Assert.True(Gangster.green.activeSelf);
        Assert.False(Gangster.red.activeSelf);
        Assert.True(Shown("CheckpointAfterBribe"));
        Assert.False(Shown("HUD/bribePanel"));

        // Once the gangster is bribed, walking into the back collider leaves his fight handler
        // disabled, unlike the unbribed case below.
        game.Run("touch Player BackCollider");
        Assert.False(Session.Find<GangsterFightHandler>("BribeGangster").enabled);
    }

    [Fact]
    public void TheBackColliderMakesAnUnbribedGangsterFight()
    {
        Session game = Session.Play(6);
        game.Run("touch Player BackCollider");
        Assert.True(Session.Find<GangsterFightHandler>("BribeGangster").enabled);
        Assert.True(Session.Find<BehaviorTree>("BribeGangster").enabled);
    }

    [Fact]
    public void APhoneCallRingsHidesTheHudAndGivesItBack()
    {
        Session game = Session.Play(6);
        var animator = Session.Find<Animator>("Player");
        var phone = Session.Find<PhoneCallBehaviour>("Player");
        // The call rings and hides the cash label. After 240 more frames the player is answering,
        // and the phone appears once ShowPhone and StartConversation are sent.
        game.Run("send Gameplay TriggerPhoneCall 1", "frames 61");
        Assert.Equal("phoneRingSound", Session.Find<SoundManager>("SoundManager").gamePlayEffectsSource.lastOneShot.name);
        Assert.DoesNotContain("HUD/cashLbl", game.Run("show"));

        game.Run("frames 240");
        Assert.True(phone.isOnCall);
        Assert.True(animator.GetBool("AttendPhoneCall"));
        game.Run("send Player ShowPhone", "send Player StartConversation");
        Assert.True(phone.Phone.activeSelf);

        // 181 frames later the call has ended. HidePhone then hides the phone, and the HUD cash
        // label is back.
        game.Run("frames 181");
        Assert.False(phone.isOnCall);
        Assert.False(animator.GetBool("AttendPhoneCall"));
        game.Run("send Player HidePhone");
        Assert.False(phone.Phone.activeSelf);
        Assert.Contains("HUD/cashLbl", game.Run("show"));
    }

    /// <summary>Kills the level's gangsters from the first, each brought before the player's fists.</summary>
    static void Kill(Session game, int level, int from, int to)
    {
        // The loop includes to. For level 2 and i = 1 the command is move Gangster1 200 0 1. The
        // 10 frames after the last blow let the deaths be handled.
        for (int i = from; i <= to; i++) game.Run("move Gangster" + i + " " + level * 100 + " 0 1", "send Player MeleeDamageEnemy 100");
        game.Run("frames 10");
    }

    [Fact]
    public void KillingTheLevelsGangstersPlaysItsCutSceneThenEndsTheLevel()
    {
        Session game = Session.Play(2);
        // Killing only Gangster1 starts no cut scene, but killing Gangster2 as well does.
        Kill(game, 2, 1, 1);
        Assert.False(Shown("CutScene1"));

        Kill(game, 2, 2, 2);
        Transform camera = GameObject.Find("CutScene1").transform;
        Assert.Equal(new Vector3(200f, 4f, 20f), camera.position);
        Assert.Contains("dialogueText: You took down my men.", game.Run("show"));

        // Two advances end the cut scene's dialogue, and 200 frames later the level is complete.
        game.Run("send HUD ZZnextDialogue", "send HUD ZZnextDialogue");
        Assert.False(Shown("CutScene1"));
        Assert.Contains("state: LEVELCOMPLETE", game.Run("frames 200", "show"));
    }

    [Fact]
    public void ACutSceneFlaggedToFailFailsTheLevel()
    {
        Session game = Session.Play(16);
        // Level 16 has gangsters 1 to 7 killed. Its cut scene ends in the CRASHED state, not a
        // completed level.
        Kill(game, 16, 1, 7);
        Assert.True(Shown("CutScene1"));
        Assert.Contains("state: CRASHED", game.Run("send HUD ZZnextDialogue", "send HUD ZZnextDialogue", "frames 200", "show"));
    }

    [Fact]
    public void LevelOneShowsTheTouchpadThenTheJoystickStepAsThePlayerDoesEach()
    {
        Session game = Session.Play(1);
        Assert.Contains("HUD/touchpad/TouchPadHand: Swipe On Screen To Adjust Camera", game.Run("show"));
        Assert.False(Shown("HUD/AttackHandBtn"));

        // Moving the Mouse X axis for two frames counts as the swipe. After 130 frames the
        // joystick hint has replaced the touchpad hint.
        string joystick = game.Run("axis Mouse X 1", "frames 2", "axis Mouse X 0", "frames 130", "show");
        Assert.DoesNotContain("TouchPadHand", joystick);
        Assert.Contains("HUD/Joystick/JoystickPointer: Drag Joystick To Move Player And Reach To The Marker", joystick);
        Assert.Equal(TutorialManager.TutorialState.Joystick, Tutorial.tutorialState);

        // The joystick hint stays after two of the three items are touched and goes away with the
        // third.
        game.Run("touch Player Point3/Item1", "touch Player Point3/Item2");
        Assert.True(Shown("HUD/Joystick/JoystickPointer"));
        game.Run("touch Player Point3/Item3");
        Assert.False(Shown("HUD/Joystick/JoystickPointer"));
    }

    [Fact]
    public void LevelThreesFightPointShowsTheWeaponButton()
    {
        Session game = Session.Play(3);
        // Level 3 starts at the DriveIn step. Reaching FightPoint moves it to Shoot and shows the
        // weapon button.
        Assert.Equal(TutorialManager.TutorialState.DriveIn, Tutorial.tutorialState);
        game.Run("touch Player FightPoint");
        Assert.Equal(TutorialManager.TutorialState.Shoot, Tutorial.tutorialState);
        Assert.True(Tutorial.WeaponBtn.activeInHierarchy);
    }

    [Fact]
    public void TheUniformCheckpointPutsTheWorkerTextureOnThePlayersMaterial()
    {
        Session game = Session.Play(5);
        Material material = Session.Find<CharacterClothHandler>("Player").PlayerMaterial;
        Assert.Equal("NormalTexture", material.mainTexture.name);
        // Touching the checkpoint swaps the material's main texture and sets the static isUniform
        // flag.
        game.Run("touch Player Checkpoint");
        Assert.Equal("WorkerTexture", material.mainTexture.name);
        Assert.True(PlayerHandler.isUniform);
    }

    [Fact]
    public void AComicHidesTheHudPageByPageUntilClosed()
    {
        Session game = Session.Play(20);
        Assert.False(Shown("HUD"));
        Assert.Contains("Page1/caption: Level20 comic, page 1", game.Run("show"));
        // A click, the mouse button down and then up with a frame between, turns one page. The
        // last page offers a Close button labelled Play.
        Assert.Contains("Page2/caption: Level20 comic, page 2", game.Run("key Mouse0 down", "frames 1", "key Mouse0 up", "frames 1", "show"));
        Assert.Contains("Comic/Close: Play", game.Run("key Mouse0 down", "frames 1", "key Mouse0 up", "show"));
        // After KillME and one frame the comic is gone and the HUD is shown again.
        game.Run("send Comic KillME", "frames 1");
        Assert.True(Shown("HUD"));
        Assert.False(Shown("Comic"));
    }
}
