using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cars: the vehicle handler with the vehicle camera and the police car, the HUD's driving buttons, a car
/// to drive beside the start of levels 1, 6, 10 and 15, the pursuer and police of level 6, the race of level 10
/// and the fleeing cop car of level 15.
/// </summary>
public static partial class Scenes
{
    static void GameplayCars(GameplayScript gameplay)
    {
        GameObject player = gameplay.playerHandler.player;
        // The catch cut scene ends through the HUD's FinishDialogue, which asks the player's phone (the story's).
        if (player.GetComponent<GrappleAndClimbingAnimationHandler>() == null) player.AddComponent<GrappleAndClimbingAnimationHandler>();

        HUDMenuEventListner hud = gameplay.hudListner;
        hud.driveEnterBtn = CarButton("DriveBtn", hud.transform, "Drive");
        hud.driveExitBtn = CarButton("ExitBtn", hud.transform, "Get out");
        hud.respawnBtn = CarButton("RespawnBtn", hud.transform, "Respawn");
        hud.respawnBtn.SetActive(false);
        hud.vehicleControl_Panel = Make("VehicleControls", hud.transform, false);
        foreach (string button in new[] { "Accelerate", "Brake", "Left", "Right" })
            CarButton(button, hud.vehicleControl_Panel.transform, button);
        // The distance to the car of a chase level, over its panel (which only the tailing levels show).
        hud.distancePanel = Make("DistancePanel", hud.transform, false);
        hud.distanceText = Make("distanceText", hud.transform).AddComponent<Text>();

        VehiclesHandler vehicles = Make("Vehicles", gameplay.transform).AddComponent<VehiclesHandler>();
        gameplay.vehiclesHandler = vehicles;
        vehicles.m_VehicleCameraController = gameplay.mainCamera.gameObject.AddComponent<VehicleCameraController>();
        vehicles.m_VehicleCameraController.enabled = false;
        // Templates: the prefabs that the game instantiates, under an inactive holder.
        Transform prefabs = Make("CarPrefabs", null, false).transform;
        GameObject wreck = Make("CarWreck", prefabs);
        vehicles.policeVehicle = CarBody("PoliceCar", prefabs, Vector3.zero, wreck);
        CarFollower(vehicles.policeVehicle);

        Transform[] levels = System.Array.ConvertAll(gameplay.levelSpawnHandler.levels, l => l.transform);
        DrivableCar(levels[0], wreck);
        DrivableCar(levels[9], wreck);
        Transform car6 = DrivableCar(levels[5], wreck);
        Transform car15 = DrivableCar(levels[14], wreck);
        // Empty until the player gets into a car.
        Engine.LeaveEmpty(vehicles, "playerVehicle");

        // Level 6: the player escapes in the car from a slow pursuer far behind it (beyond 120 units it gives
        // up), and from the police.
        GameObject pursuer = CarBody("Pursuer", levels[5], CarStart(levels[5], new Vector3(-3f, 0f, -115f)), wreck);
        pursuer.tag = "AI";
        pursuer.AddComponent<SmartAICar2_3>().maxSpeed = 5f;
        pursuer.GetComponent<VehicleHealth>().playerCar = car6;
        pursuer.AddComponent<ChaseModeHandler>().Target = car6;
        EnemyCarHandler police = levels[5].gameObject.AddComponent<EnemyCarHandler>();
        police.noOfCarsToSpawn = 1;
        police.carSpawnPoint = new[] { Make("PoliceSpawn", levels[5]).transform };
        police.carSpawnPoint[0].position = CarStart(levels[5], new Vector3(30f, 0f, -90f));

        // Level 15: the cop car flees along its route; catching it up plays the end cut scene.
        GameObject cop = CarBody("CopCar", levels[14], CarStart(levels[14], new Vector3(-3f, 0f, 40f)), wreck);
        cop.tag = "AI";
        cop.AddComponent<SmartAICar2_3>().maxSpeed = 5f;
        Transform route = Make("CopRoute", levels[14]).transform;
        Make("Point", route).transform.position = CarStart(levels[14], new Vector3(-3f, 0f, 400f));
        route.GetChild(0).gameObject.AddComponent<BoxCollider>().isTrigger = true;
        ChaseModeHandler flee = cop.AddComponent<ChaseModeHandler>();
        flee.carMode = CarMode.Waypoint;
        flee.targetMode = TargetMode.WayPoints;
        flee.Target = route;
        flee.isReverseChase = false;
        VehicleHealth copHealth = cop.GetComponent<VehicleHealth>();
        copHealth.playerCar = car15;
        copHealth.cutSceneCamera = Make("CatchCamera", levels[14], false);
        copHealth.cutSceneCamera.AddComponent<Camera>();
        CutSceneCamera catchScene = copHealth.cutSceneCamera.AddComponent<CutSceneCamera>();
        catchScene.islevelEnd = true;
        catchScene.HasTween = false;
        catchScene.HasDialogues = false;
        catchScene.EndTime = 2f;

        // The HUD's arrows to an off-screen waypoint (OffscreenLocator): pointer 0 a uGUI image, 1 and 2 NGUI textures.
        hud.OffscreenPointer = Make("OffscreenPointer", hud.transform, false);
        hud.OffscreenPointer.AddComponent<Image>();
        hud.OffscreenPointer1 = Make("OffscreenPointer1", hud.transform, false);
        hud.OffscreenPointer1.AddComponent<UITexture>();

        // Level 10: a race over four waypoints against two racers, which wait until the player passes the first.
        RacerWayPointsHandler race = Make("Race", levels[9]).AddComponent<RacerWayPointsHandler>();
        race.isRace = true;
        race.raceHandler = race.gameObject.AddComponent<RacingCarsHandler>();
        for (int i = 0; i < 4; i++)
        {
            GameObject point = Make("WP" + (i + 1), race.transform);
            point.transform.position = CarStart(levels[9], new Vector3(-3f, 0f, 10f + 60f * i));
            BoxCollider gate = point.AddComponent<BoxCollider>();
            gate.isTrigger = true;
            gate.size = new Vector3(12f, 4f, 2f);
            OffscreenLocator locator = point.AddComponent<OffscreenLocator>();
            locator.hmel = hud;
            locator.camera = gameplay.mainCamera;
            point.AddComponent<RacerWayPointObject>();
            Make("Marker", point.transform);
        }
        race.raceHandler.carsPauseScript = new RigidbodyPause[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject racer = CarBody("Racer" + (i + 1), levels[9], CarStart(levels[9], new Vector3(-9f + 12f * i, 0f, 0f)), wreck);
            racer.tag = "RacerVehicle";
            VehicleFollowInput follow = CarFollower(racer);
            follow.isWaypoint = true;
            follow.targetTransform = race.transform.GetChild(0);
            race.raceHandler.carsPauseScript[i] = racer.AddComponent<RigidbodyPause>();
            race.raceHandler.carsPauseScript[i].pause = true;
        }
    }

    static GameObject CarButton(string name, Transform parent, string text)
    {
        GameObject button = Make(name, parent);
        Make("Hint", button.transform).AddComponent<Text>().text = text;
        return button;
    }

    /// <summary>A car that drives itself to its target along the nav mesh path.</summary>
    static VehicleFollowInput CarFollower(GameObject car)
    {
        VehicleFollowInput follow = car.AddComponent<VehicleFollowInput>();
        follow.vehicleController = car.GetComponent<VehicleController>();
        follow.navMeshAgent = car.AddComponent<NavMeshAgent>();
        follow.navMeshAgent.enabled = false;
        return follow;
    }

    static Vector3 CarStart(Transform level, Vector3 offset)
    {
        return level.GetComponent<LevelData>().StartPosition.position + offset;
    }

    /// <summary>A car's body: physics, the vehicle controller and sounds, and its health with the wreck it leaves.</summary>
    static GameObject CarBody(string name, Transform parent, Vector3 position, GameObject wreck)
    {
        GameObject car = Make(name, parent);
        car.tag = "Vehicle";
        car.transform.position = position;
        car.AddComponent<Rigidbody>().mass = 1200f;
        BoxCollider body = car.AddComponent<BoxCollider>();
        body.center = new Vector3(0f, 0.8f, 0f);
        body.size = new Vector3(2f, 1.6f, 4.5f);
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleAudio>();
        VehicleHealth health = car.AddComponent<VehicleHealth>();
        health.vehicleHealth = 100f;
        health.CloneCar = wreck;
        return car;
    }

    /// <summary>
    /// A car the player can drive, beside the level's start: tag Vehicle, the driving and traffic parts switched
    /// off, and on its child "Door" the EnterCar with its trigger, the stand point beside the door (with the
    /// trigger that keeps the Drive button hidden while something stands there) and the pulled-out driver's point.
    /// </summary>
    static Transform DrivableCar(Transform level, GameObject wreck)
    {
        GameObject car = CarBody("Car", level, CarStart(level, new Vector3(-2.5f, 0f, -2.5f)), wreck);
        car.GetComponent<VehicleAudio>().enabled = false;
        car.AddComponent<RigidbodyPause>();
        car.AddComponent<VehicleTireEffects>();
        car.AddComponent<CarMobileInputHandler>().enabled = false;
        car.AddComponent<VehicleStandardInput>().enabled = false;
        car.AddComponent<TSSimpleCar>().enabled = false;
        car.AddComponent<TSNavigation>().enabled = false;
        car.AddComponent<TSTrafficAI>().enabled = false;

        GameObject door = Make("Door", car.transform);
        door.transform.localPosition = new Vector3(1.5f, 0f, 1.5f);
        BoxCollider trigger = door.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(3f, 2f, 3f);
        EnterCar enter = door.AddComponent<EnterCar>();
        GameObject stand = Make("StandPoint", door.transform);
        stand.transform.localPosition = new Vector3(0.5f, 0f, 0f);
        stand.AddComponent<BoxCollider>().isTrigger = true;
        stand.AddComponent<InOutPositionTriggerHandler>();
        Make("DriverOutPoint", door.transform).transform.localPosition = new Vector3(0.5f, 0f, -1.5f);
        enter.leftDoor = Make("LeftDoor", car.transform).transform;
        enter.rightDoor = Make("RightDoor", car.transform).transform;
        enter.driverPos = Make("DriverSeat", car.transform).transform;
        enter.driverPos.localPosition = new Vector3(0.4f, 0.5f, 0f);
        return car.transform;
    }
}
