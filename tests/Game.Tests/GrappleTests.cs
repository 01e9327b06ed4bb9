/*
 * Tests the player's grappling hook by driving a level through Session text commands. Each test
 * reaches level 1 through the menus with Level1, aims and throws with Throw, then steps frames and
 * sends animation events by hand. It then checks what the hook does to a gangster, a light crate,
 * a building wall, the TNT ramp and a heavy car. Throw sends ThrowGrappleHook itself, so frame
 * counts after it measure the hook's timing. The static properties call GameObject.Find on every
 * access.
 */
using System;
using UnityEngine;
using Xunit;

public class GrappleTests
{
    /// <summary>Level 1 from the main menu, past its loading screen and objective.</summary>
    static Session Level1()
    {
        var game = new Session();
        // The 250 frames cover the loading screen before the objective panel is dismissed.
        // AHeavyBodyIsNeitherDraggedNorClimbed shows that the player is then left at 100 0 0, and
        // the aim points below are placed relative to that.
        game.Run("send MainMenu Play", "send ModeSelection NormalModeClicked", "send LevelSelection/LevelPanel1/1 OnClick",
            "frames 250", "send HUD OnPressObjectiveBtn", "send HUD OnPressObjectiveOK");
        return game;
    }

    /// <summary>The aim point on the spot, the Grapple button, then the throw animation's event.</summary>
    static void Throw(Session game, string at)
    {
        // One frame separates Grapple down and up. The assert confirms that the throw animation
        // started before its ThrowGrappleHook event is sent by hand.
        game.Run("move AimPoint " + at, "button Grapple down", "frames 1", "button Grapple up");
        Assert.True(Player.GetComponent<Animator>().GetBool("ShootGrapple"));
        game.Run("send Player ThrowGrappleHook");
    }

    static GameObject Player { get { return GameObject.Find("Player"); } }
    static LineRenderer Rope { get { return Player.GetComponent<LineRenderer>(); } }
    static Animator Anim { get { return Player.GetComponent<Animator>(); } }
    static ClimbingMechanics Climbing { get { return Player.GetComponent<ClimbingMechanics>(); } }

    [Fact]
    public void TheHookPullsAGangsterForAHundredDamageAFifthOfASecondLater()
    {
        Session game = Level1();
        // The wave's first gangster, a scene root as the hook wants its enemies.
        HealthEnemy gangster = Session.Find<NewGangsterHandler>("Gangsters").gangstersObj[0].GetComponent<HealthEnemy>();
        game.Run("frames 100");
        Vector3 at = gangster.transform.position + Vector3.up;
        // Invariant formatting writes the coordinates with dots as decimal separators under any
        // current culture.
        Throw(game, FormattableString.Invariant($"{at.x} {at.y} {at.z}"));
        Assert.Equal(gangster.gameObject, Player.GetComponent<GrapplingHook>().GrapplingObject);
        Assert.InRange(Vector3.Distance(at, Rope.GetPosition(1)), 0f, 0.5f);
        // Six frames after the throw the gangster still has 100 health, and by frame 16 it has
        // none. A fifth of a second is 12 frames at 60 frames a second, which falls between the
        // two checks.
        game.Run("frames 6");
        Assert.Equal(100, gangster.health);
        game.Run("frames 10");
        Assert.Equal(0, gangster.health);
        Assert.False(Anim.GetBool("ShootGrapple"));
    }

    [Fact]
    public void TheHookDragsTheLightCrateTowardThePlayer()
    {
        Session game = Level1();
        Rigidbody crate = Session.Find<Rigidbody>("Crate");
        Throw(game, "97 0.5 8");
        game.Run("frames 10");
        Assert.Equal(GrappleMovement.Drag, Player.GetComponent<GrapplingHook>().grappleMovementType);
        // The rope's end must sit on the crate's collider: the first hit of a 0.01-radius sphere
        // placed there is the crate.
        Assert.Equal(crate.transform, Physics.OverlapSphere(Rope.GetPosition(1), 0.01f)[0].transform);
        Assert.True(Anim.GetBool("PullObject"));

        // The pull animation's event gives the crate the speed to cover the gap toward the player in a second.
        game.Run("send Player ApplyForceOnDynamicObject");
        // Vector3 == allows only Unity's tiny tolerance, so the velocity must equal the gap to the
        // player almost exactly. For example, a crate 5 units away must move at 5 units a second.
        Assert.True(Player.transform.position - crate.transform.position == crate.velocity);
        Assert.Equal(Vector3.zero, Rope.GetPosition(1));
    }

    [Fact]
    public void TheHookFliesThePlayerToTheBuildingThenTheJoystickClimbsAndTheLedgeClimbEndsIt()
    {
        Session game = Level1();
        Vector3 point = new Vector3(100f, 9f, 29f);
        Throw(game, "100 9 29");
        Assert.Equal(point, Rope.GetPosition(1));
        game.Run("frames 10");
        // Ten frames in, a z between 2 and 27 shows the player in flight but not yet at the hook
        // point at z 29.
        Assert.InRange(Player.transform.position.z, 2f, 27f);
        Assert.True(Anim.GetBool("GrappleFly"));
        Assert.Contains("Test", game.Run("frames 80"));
        Assert.True(point == Player.transform.position);
        Assert.True(Climbing.IsClimbing);
        Assert.False(Anim.GetBool("GrappleFly"));
        Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, Player.transform.rotation), 2);

        game.Run("axis VerticalJoystick -1", "frames 1");
        Assert.Equal(-1f, Anim.GetFloat("ClimbingUp"));
        Assert.True(Climbing.IsClimbing);
        // Near the top the upper ray passes over the roof: pushing up starts the ledge climb, whose
        // animation events carry the body forward and end the climb.
        game.Run("axis VerticalJoystick 1", "frames 1", "axis VerticalJoystick 0");
        Assert.Equal(1f, Anim.GetFloat("ClimbingUp"));
        Assert.True(Anim.GetBool("ClimbOnSurface"));
        game.Run("send Player MoveBodyForward", "send Player FalsifyClimbing", "frames 15");
        Assert.False(Climbing.IsClimbing);
        Assert.False(Anim.GetBool("ClimbOnSurface"));
    }

    [Fact]
    public void TheFlightToTheHookPointCoversFlySpeedUnitsASecond()
    {
        Session game = Level1();
        Vector3 start = Player.transform.position;
        Throw(game, "100 9 29");
        game.Run("frames 30");
        // Thirty frames are half a second at 60 frames a second, so 14 to 16 units of travel means
        // about 30 units a second.
        Assert.InRange(Vector3.Distance(start, Player.transform.position), 14f, 16f);
    }

    [Fact]
    public void ReachingTheWallOnTheGroundReleasesTheHookWithoutClimbing()
    {
        Session game = Level1();
        // A hook point only 0.2 up the wall keeps the player on the ground. Arrival then ends the
        // hook just short of the wall, at a z of 28.5 to 29, instead of starting a climb.
        Throw(game, "97 0.2 29");
        game.Run("frames 80");
        Assert.InRange(Player.transform.position.z, 28.5f, 29f);
        Assert.False(Climbing.IsClimbing);
        Assert.Equal(Vector3.zero, Rope.GetPosition(1));
    }

    [Fact]
    public void TheHookedTntRampBlowsUpTheGangsterAndTheCarAndPushesTheCrate()
    {
        Session game = Level1();
        GameObject car = GameObject.Find("ParkedCar"), tnt = GameObject.Find("TNTRamp/TNT");
        Rigidbody crate = Session.Find<Rigidbody>("Crate");
        // No frames pass before these checks, so the gangster's death, the car's swap for its
        // wreck and the crate's push must all follow at once from the ThrowGrappleHook event.
        Throw(game, "105 0.8 8");
        Assert.Equal(0, Session.Find<HealthEnemy>("level1Gangster").health);
        Assert.False(car.activeSelf);
        Assert.Equal(car.transform.position, GameObject.Find("ParkedCarWreck(Clone)").transform.position);
        // The crate stands 8 units on the blast's -x side: it is pushed away from it.
        Assert.True(crate.velocity.x < -1f);
        game.Run("frames 130");
        Assert.True(tnt == null && crate == null);
    }

    [Fact]
    public void ShootingTheTntRampBlowsItUp()
    {
        Session game = Level1();
        GameObject car = GameObject.Find("ParkedCar");
        // The gangster is moved far off and the ramp is placed 8 units along z from the player's
        // start. The weapon is changed before a single frame of attack is pressed and released.
        game.Run("move level1Gangster 200 0 0", "move TNTRamp 100 0 8",
            "send HUD NextWeapon", "send HUD press_Attack", "frames 1", "send HUD release_Attack");
        Assert.Equal("explosionSound", Session.Find<AudioSource>("SoundManager/Effects").lastOneShot.name);
        Assert.False(car.activeSelf);
    }

    [Fact]
    public void ACarWithoutAWreckDoesNotStopTheBlast()
    {
        Session game = Level1();
        // With no wreck to swap in, the car stays active, yet the crate is still pushed and the
        // TNT still removed. A missing wreck therefore does not cut the rest of the blast short.
        Session.Find<VehicleHealth>("ParkedCar").CloneCar = null;
        Rigidbody crate = Session.Find<Rigidbody>("Crate");
        Throw(game, "105 0.8 8");
        Assert.True(GameObject.Find("ParkedCar").activeSelf);
        Assert.True(crate.velocity.x < -1f);
        game.Run("frames 130");
        Assert.True(GameObject.Find("TNTRamp/TNT") == null);
    }

    [Fact]
    public void AHeavyBodyIsNeitherDraggedNorClimbed()
    {
        Session game = Level1();
        // At this point the hook finds nothing to drag or climb: movement stays None, the rope
        // clears within 20 frames, and neither the parked car nor the player moves.
        Throw(game, "109 1.2 4");
        Assert.Equal(GrappleMovement.None, Player.GetComponent<GrapplingHook>().grappleMovementType);
        game.Run("frames 20");
        Assert.Equal(Vector3.zero, Rope.GetPosition(1));
        Assert.Equal(Vector3.zero, Session.Find<Rigidbody>("ParkedCar").velocity);
        Assert.Equal(new Vector3(100f, 0f, 0f), Player.transform.position);
    }
}
