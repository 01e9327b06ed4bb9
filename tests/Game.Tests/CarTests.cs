/*
 * Runs whole car scenarios through a game Session. Each test starts a level with Session.Play or
 * GetIn and feeds Run a script of steps: touching one object with another, sending a message to a
 * named object, stepping frames, moving an object, or listing the scene with show. It then checks
 * scene objects or the text Run returned. GetIn adds the boarding steps, so a test begins with the
 * player seated. The static properties find their objects by name on each read, so they see the
 * scene as it is at that moment.
 */
using EVP;
using UnityEngine;
using Xunit;

public class CarTests
{
    /// <summary>Standing by the car, Drive walks the player to the door; the animation events close it behind.</summary>
    static Session GetIn(int level)
    {
        Session game = Session.Play(level);
        // This is the same sequence the first test spells out step by step, so a change to
        // boarding has to be made in both places, and in FightTests, which repeats it inline.
        game.Run("touch Player Door", "send HUD onPressDriveButton", "frames 60",
            "send Player PlayerAnimEventListener 5", "send Player PlayerAnimEventListener 1", "frames 100");
        return game;
    }

    static Transform Player { get { return GameObject.Find("Player").transform; } }
    /// <summary>
    /// Car is looked up by name on every read, which is why tests that deactivate the car keep
    /// their own reference to it first.
    /// </summary>
    static Transform Car { get { return GameObject.Find("Car").transform; } }
    static float Speed { get { return Car.GetComponent<VehicleController>().speed; } }
    static VehicleCameraController CarCamera { get { return Session.Find<VehicleCameraController>("MainCamera"); } }
    /// <summary>
    /// This is the name of the current state's enum value, compared with strings such as GAMEPLAY,
    /// CRASHED and LEVELCOMPLETE.
    /// </summary>
    static string State { get { return SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString(); } }

    [Fact]
    public void ThePlayerGetsInDrivesAndGetsOutBesideTheCar()
    {
        Session game = Session.Play(1);
        // The Drive button is absent until the player touches the car's door, and appears with its
        // hint afterwards.
        Assert.DoesNotContain("DriveBtn", game.Run("show"));
        Assert.Contains("HUD/DriveBtn/Hint: Drive", game.Run("touch Player Door", "show"));

        game.Run("send HUD onPressDriveButton", "frames 60", "send Player PlayerAnimEventListener 5", "send Player PlayerAnimEventListener 1", "frames 100");
        // Once seated, the player hangs under the car's Door object, and the vehicle camera is
        // switched on and follows the car.
        Assert.Equal("Door", Player.parent.name);
        Assert.True(CarCamera.enabled);
        Assert.Equal(Car, CarCamera.target);
        string driving = game.Run("show");
        Assert.Contains("HUD/VehicleControls/Accelerate/Hint: Accelerate", driving);
        Assert.Contains("HUD/ExitBtn/Hint: Get out", driving);

        Vector3 start = Car.position;
        game.Run("send HUD onPressAccelerateForward", "frames 120");
        // The car should gain more than 5 units along z. Assert.Equal with precision 3 compares
        // rounded to three decimals, so driving straight may shift x by less than 0.0005.
        Assert.True(Car.position.z > start.z + 5f);
        Assert.Equal(start.x, Car.position.x, 3);
        // Moving, the car hides the Drive button.
        Assert.DoesNotContain("ExitBtn", game.Run("show"));

        game.Run("send HUD onPressTurnRight", "frames 20", "send HUD onReleaseTurnRight");
        // eulerAngles.y runs from 0 to 360. After a 20-frame right turn the heading must land
        // between 10 and 90; a left turn would read near 360 and fail.
        Assert.InRange(Car.eulerAngles.y, 10f, 90f);
        float fast = Speed;
        // The throttle is released a frame before the brake is pressed. Sixty frames of braking
        // must then cut the speed read just before by more than 10.
        game.Run("send HUD onReleaseAccelerateForward", "frames 1", "send HUD onPressBrake", "frames 60", "send HUD onReleaseBrake");
        Assert.True(Speed < fast - 10f);

        Assert.Contains("HUD/ExitBtn/Hint: Get out", game.Run("frames 120", "show"));
        // The Drive button's handler both boards and leaves: pressed while the player is seated,
        // it starts getting out.
        game.Run("send HUD onPressDriveButton", "frames 60", "send Player PlayerAnimEventListener 3", "frames 10");
        Assert.Null(Player.parent);
        // Getting out unparents the player and sets them exactly on the door's StandPoint child.
        // The view goes back from the vehicle camera to PlayerCamera on the same MainCamera
        // object.
        Assert.Equal(Car.Find("Door/StandPoint").position, Player.position);
        Assert.False(CarCamera.enabled);
        Assert.True(Session.Find<PlayerCamera>("MainCamera").enabled);
    }

    [Fact]
    public void GoingStraightFromOnePedalToTheOtherDropsTheFirst()
    {
        Session game = GetIn(1);
        VehicleController controller = Car.GetComponent<VehicleController>();
        // The brake is pressed in the same Run that releases the throttle, with no frame between.
        // After 10 frames the throttle input must have been dropped to 0.
        game.Run("send HUD onPressAccelerateForward", "frames 60", "send HUD onReleaseAccelerateForward", "send HUD onPressBrake", "frames 10");
        Assert.Equal(0f, controller.throttleInput);

        // Braked to a stop, then straight onto the throttle: the car drives forward.
        game.Run("frames 50", "send HUD onReleaseBrake", "send HUD onPressAccelerateForward", "frames 60");
        Assert.True(Speed > 1f);
    }

    [Fact]
    public void TheLeftDoorClosesAtZeroAfterDriftAndOpensAgain()
    {
        Session game = GetIn(1);
        Transform door = Car.Find("LeftDoor");
        // At 54.999 degrees the door starts open, just under the 55..60 range it reaches when
        // opened again at the end.
        door.localEulerAngles = new Vector3(0f, 54.999f, 0f);
        game.Run("send Player PlayerAnimEventListener 1", "frames 30");
        float closed = door.localEulerAngles.y;
        // DeltaAngle maps the angle into -180..180, so a door closing to 359.5 reads -0.5 and
        // still passes the ±1 check.
        Assert.InRange(Mathf.DeltaAngle(0f, closed), -1f, 1f);
        game.Run("frames 30");
        // Thirty more frames must leave the angle unchanged to the last bit, so nothing keeps
        // turning the door once it is closed.
        Assert.Equal(closed, door.localEulerAngles.y);

        game.Run("send HUD onPressDriveButton", "frames 30");
        // Pressing Drive while seated opens the door again into 55..60 degrees within 30 frames.
        Assert.InRange(door.localEulerAngles.y, 55f, 60f);
    }

    [Fact]
    public void ShotsAndHitsLowerTheHealthUntilTheCarBlowsUpIntoItsWreck()
    {
        Session game = Session.Play(1);
        VehicleHealth health = Car.GetComponent<VehicleHealth>();
        Vector3 at = Car.position;
        // The player is placed 3 units short of the car along z at the same x. NextWeapon picks a
        // gun, which then fires for 10 frames.
        game.Run("move Player " + at.x + " 0 " + (at.z - 3f), "send HUD NextWeapon", "frames 5",
            "send HUD press_Attack", "frames 10", "send HUD release_Attack");
        // The shots must leave the car damaged but not destroyed: health between 1 and 90.
        Assert.InRange(health.vehicleHealth, 1f, 90f);
        // A punch takes 100; the car stands until the next damage.
        game.Run("send Player MeleeDamageEnemy 0");
        Assert.True(health.vehicleHealth <= 0f);
        // Health at zero or below does not yet destroy the car; the object stays active until the
        // next damage.
        Assert.True(health.gameObject.activeSelf);

        game.Run("send HUD press_Attack", "frames 10", "send HUD release_Attack");
        Assert.False(health.gameObject.activeSelf);
        // The wreck is spawned exactly at the car's captured position; the car has not moved in
        // this test.
        Assert.Equal(at, GameObject.Find("CarWreck(Clone)").transform.position);
    }

    [Fact]
    public void ACarWithoutSmokeOrFireBlowsUpCleanly()
    {
        Session game = Session.Play(1);
        VehicleHealth health = Car.GetComponent<VehicleHealth>();
        health.smoke = null;
        // With smoke and fire cleared to null, blowing up must skip them. The returned output is
        // searched for "Exception", so an error logged during the two punches fails the test.
        health.fire = null;
        Vector3 at = Car.position;
        // As in the test above, the first punch drops health to zero or below, and the second
        // destroys the car.
        string hits = game.Run("move Player " + at.x + " 0 " + (at.z - 3f), "send Player MeleeDamageEnemy 0", "send Player MeleeDamageEnemy 0");
        Assert.False(health.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", hits);
    }

    [Fact]
    public void TheThirdCollisionWithAVehicleBlowsTheCarUp()
    {
        Session game = GetIn(6);
        GameObject car = Car.gameObject;
        Vector3 at = Car.position;
        // The pursuer is tagged AI: its rams damage the car but are not counted.
        game.Run("touch Pursuer Car", "touch Car PoliceCar(Clone)", "touch Car PoliceCar(Clone)");
        // One uncounted ram and two counted collisions leave the car at 90 health and still
        // active.
        Assert.Equal(90f, car.GetComponent<VehicleHealth>().vehicleHealth);
        Assert.True(car.activeSelf);

        // The third counted collision destroys the car within one frame. The wreck is then
        // searched among all transforms, matched by name and by the car's old position.
        game.Run("touch Car PoliceCar(Clone)", "frames 1");
        Assert.False(car.activeSelf);
        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "CarWreck(Clone)" && t.position == at);
    }

    [Fact]
    public void RespawnLiftsTheFlippedCarUprightOnlyWithThePlayerInIt()
    {
        Session game = Session.Play(1);
        Vector3 at = Car.position;
        game.Run("send HUD onPressRespawn");
        // With the player not in the car, Respawn leaves the car where it was.
        Assert.Equal(at, Car.position);

        // Boarding here is only the Drive press and 160 frames; the respawn button must be listed
        // afterwards.
        game.Run("touch Player Door", "send HUD onPressDriveButton", "frames 160");
        Assert.Contains("HUD/RespawnBtn", game.Run("show"));
        // The car is set upside down (roll 180) with a yaw of 30.
        Car.rotation = Quaternion.Euler(0f, 30f, 180f);
        game.Run("send HUD onPressRespawn");
        // Respawn lifts the car 5 units above its captured position and resets the rotation to
        // identity, dropping the 30-degree yaw as well.
        Assert.Equal(at + new Vector3(0f, 5f, 0f), Car.position);
        Assert.Equal(Quaternion.identity, Car.rotation);
        // After use, the respawn button is no longer listed.
        Assert.DoesNotContain("HUD/RespawnBtn", game.Run("show"));
    }

    [Fact]
    public void ThePursuerWithinEightUnitsCatchesThePlayer()
    {
        Session game = Session.Play(6);
        // The player never boards here, so over 1100 frames the pursuer closes in and the escape
        // fails.
        string caught = game.Run("frames 1100");
        Assert.Contains("GangsterEvent:CarEscapeUnsuccessful:Level6", caught);
        // The test expects crashReason 2 for a catch, against 0 when the player gets away in the
        // next test.
        Assert.Equal(2, Session.Find<GameplayScript>("Gameplay").crashReason);
        // The pursuer must end up between 7 and 8 units from the car, just inside the eight-unit
        // catch range.
        Assert.InRange(Vector3.Distance(GameObject.Find("Pursuer").transform.position, Car.position), 7f, 8f);

        // The crash menu and the CRASHED state come only after 200 more frames.
        Assert.Contains("reasonText: You were caught!", game.Run("frames 200", "show"));
        Assert.Equal("CRASHED", State);
    }

    [Fact]
    public void DrivingAwayBeyondTheChaseRangeBlowsThePursuerUp()
    {
        Session game = GetIn(6);
        game.Run("send HUD onPressAccelerateForward", "frames 300");
        // After 300 frames of full throttle, the pursuer object is gone and a wreck exists in its
        // place.
        Assert.Null(GameObject.Find("Pursuer"));
        Assert.NotNull(GameObject.Find("CarWreck(Clone)"));
        game.Run("frames 900");
        // Nine hundred more frames pass without a catch: crashReason stays 0 and the game stays in
        // GAMEPLAY.
        Assert.Equal(0, Session.Find<GameplayScript>("Gameplay").crashReason);
        Assert.Equal("GAMEPLAY", State);
    }

    [Fact]
    public void CatchingTheCopCarOnLevel15CompletesTheLevel()
    {
        Session game = GetIn(15);
        string caught = game.Run("send HUD onPressAccelerateForward", "frames 360", "send HUD onReleaseAccelerateForward");
        // Assert.Single over the regex matches requires the CopCaught event exactly once in the
        // output of all 360 frames, so an event logged on every frame of contact would fail.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(caught, "GangsterEvent:CopCaught:Level15"));
        // Catching the cop switches on the CatchCamera object.
        Assert.True(GameObject.Find("CatchCamera").activeSelf);

        game.Run("frames 330");
        // The level completes after 330 further frames.
        Assert.Equal("LEVELCOMPLETE", State);
    }

    [Fact]
    public void ThePlayerPassingTheLastWaypointFirstWinsTheRace()
    {
        Session game = GetIn(10);
        Vector3 racer = GameObject.Find("Racer1").transform.position;
        game.Run("frames 60");
        // The racer stays where it is until the car passes the first waypoint.
        Assert.Equal(racer, GameObject.Find("Racer1").transform.position);

        game.Run("touch Car WP1", "frames 60");
        // Touching WP1 starts the race, and within 60 frames Racer1 has moved.
        Assert.NotEqual(racer, GameObject.Find("Racer1").transform.position);
        game.Run("touch Car WP2", "touch Car WP3", "touch Car WP4", "frames 200");
        // Passing WP2 to WP4 in order leads to LEVELCOMPLETE after 200 frames.
        Assert.Equal("LEVELCOMPLETE", State);
    }

    [Fact]
    public void ARacerPassingTheLastWaypointFirstFailsTheRace()
    {
        Session game = GetIn(10);
        // Racer2 touches WP4 before the car reaches it. The car's own passes afterwards still
        // leave isEnemyWon set.
        game.Run("touch Car WP1", "touch Racer2 WP4", "touch Car WP2", "touch Car WP3", "touch Car WP4");
        Assert.True(Session.Find<RacerWayPointsHandler>("Race").isEnemyWon);
        game.Run("frames 200");
        // The enemy win ends in CRASHED after 200 frames.
        Assert.Equal("CRASHED", State);
    }

    [Fact]
    public void TheSteerButtonsTurnUpToFullLockAndCentreOnRelease()
    {
        Session game = GetIn(1);
        // UserPrefs is static and is set here before steering.
        UserPrefs.accelerometerFactor = 2;
        game.Run("send HUD onPressTurnLeft", "frames 120");
        // After 120 frames of holding left, the test expects steerPressedTime at -1, full left
        // lock.
        Assert.Equal(-1f, HUDMenuEventListner.steerPressedTime);
        game.Run("send HUD onReleaseTurnLeft", "frames 2");
        // Release brings steerPressedTime back to 0 within two frames.
        Assert.Equal(0f, HUDMenuEventListner.steerPressedTime);
    }

    [Fact]
    public void AWaypointBehindTheCameraIsPointedAtOnItsSideAndEachArrowHidesOnlyItsOwn()
    {
        Session game = Session.Play(10);
        Transform view = GameObject.Find("MainCamera").transform, arrow = GameObject.Find("HUD").transform;
        // The point lies 20 units behind the camera and 10 to its right, so it is off screen on
        // the right side.
        Vector3 behindRight = view.position - view.forward * 20f + view.right * 10f;
        OffscreenLocator first = Session.Find<OffscreenLocator>("WP2"), second = Session.Find<OffscreenLocator>("WP3");
        first.enabled = true;
        game.Run("move WP2 " + behindRight.x + " " + behindRight.y + " " + behindRight.z, "frames 1");
        Assert.True(first.hmel.OffscreenPointer.activeSelf);
        // Both pointers are read through first.hmel. The first one shows, with a positive local x,
        // on the right of the HUD.
        Assert.True(first.hmel.OffscreenPointer.transform.localPosition.x > 0f);

        // With enemyNum 1, the second locator drives OffscreenPointer1 instead of
        // OffscreenPointer.
        second.enemyNum = 1;
        second.enabled = true;
        game.Run("frames 1");
        Assert.True(first.hmel.OffscreenPointer1.activeSelf);
        second.enabled = false;
        // Disabling the second locator hides its pointer at once, with no frame stepped, and
        // leaves the first locator's pointer showing.
        Assert.False(first.hmel.OffscreenPointer1.activeSelf);
        Assert.True(first.hmel.OffscreenPointer.activeSelf);
    }
}
