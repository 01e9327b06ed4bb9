using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The missions of the gameplay scene: the HUD's objective line and bomb button, the tutorial message box,
/// and the levels' checkpoints (level 1 in order, level 3's stop for the car, level 5's actions), the checkpoint
/// route (level 7), the destination (level 8) and the bomb cars (level 12).
/// </summary>
public static partial class Scenes
{
    static GameObject LevelObject(GameplayScript gameplay, int number) { return gameplay.levelSpawnHandler.levels[number - 1]; }

    /// <summary>A trigger box under the level: the level's object of that name if there is one (inactive otherwise).</summary>
    static GameObject Trigger(GameObject level, string name, Vector3 at, float size = 4f)
    {
        Transform found = level.transform.Find(name);
        GameObject go = found != null ? found.gameObject : Make(name, level.transform, false);
        go.transform.position = at;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = Vector3.one * size;
        return go;
    }

    static CheckPoint Checkpoint(GameObject level, string name, Vector3 at, CheckPointType type, int coins, string objective)
    {
        CheckPoint point = Trigger(level, name, at).AddComponent<CheckPoint>();
        point.checkPointType = type;
        point.coins = coins;
        point.NextObjective = objective;
        // None unless set: no next checkpoint, and the player's mesh comes from the gameplay script.
        foreach (string field in new[] { "NextCheckpoint", "NonHostageCP", "PlrMat" }) Engine.LeaveEmpty(point, field);
        return point;
    }

    static void GameplayMissions(GameplayScript gameplay)
    {
        HUDMenuEventListner hud = gameplay.hudListner;
        hud.ParentObjectivesPanel = Make("Objective", hud.transform, false);
        hud.objText = UiText("objText", hud.ParentObjectivesPanel.transform);
        hud.bombButton = UiText("bombButton", hud.transform, false).gameObject;
        hud.bombButton.GetComponent<Text>().text = "Plant bomb";

        TutorialManager tutorial = Make("Tutorial").AddComponent<TutorialManager>();
        tutorial.MessageBox = Make("MessageBox", hud.transform, false);
        tutorial.MessageText = UiText("MessageText", tutorial.MessageBox.transform);
        gameplay.tutorialManger = tutorial;

        GameObject player = gameplay.playerHandler.player;
        if (player.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>() == null) player.AddComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>();
        if (player.GetComponent<Opsive.ThirdPersonController.CharacterHealth>() == null) player.AddComponent<Opsive.ThirdPersonController.CharacterHealth>();

        // Level 1: walk to the markers in order; the last one is picked up and ends the level.
        GameObject level = LevelObject(gameplay, 1);
        CheckPoint first = Checkpoint(level, "Checkpoint", new Vector3(100f, 0f, 50f), CheckPointType.ActivateNextPoint, 50, "Walk to the marker");
        CheckPoint second = first.NextCheckpoint = Checkpoint(level, "Checkpoint2", new Vector3(100f, 0f, 100f), CheckPointType.ActivateNextPoint, 50, "Walk on to the next marker");
        second.NextCheckpoint = Checkpoint(level, "Checkpoint3", new Vector3(130f, 0f, 100f), CheckPointType.Collect, 100, "Pick up the package");

        // Level 3: the car driven to the final spot stops there and the player gets out; then on foot home.
        GameObject wreck = gameplay.vehiclesHandler.policeVehicle.GetComponent<VehicleHealth>().CloneCar;
        level = LevelObject(gameplay, 3);
        Transform car = DrivableCar(level.transform, wreck);
        // The car's body collider, two levels below its rigidbody, as the car prefab holds it.
        GameObject body = Make("Body", Make("Colliders", car).transform);
        body.tag = "Vehicle";
        body.AddComponent<BoxCollider>().size = new Vector3(2f, 1.6f, 4.5f);
        CheckPoint spot = Checkpoint(level, "Checkpoint", new Vector3(300f, 0f, 50f), CheckPointType.exitCar, 100, "Drive the car to the final spot");
        spot.dontDisable = true;
        spot.NextCheckpoint = Checkpoint(level, "Checkpoint2", new Vector3(310f, 0f, 60f), CheckPointType.None, 100, "Walk to your house");
        spot.NextCheckpoint.isLevelComplete = true;

        // Level 5: a checkpoint for each action: the uniform, the guards attacking, the boss taken hostage (or,
        // with no gun, an ambush), then the money behind a fence, which ends the level.
        level = LevelObject(gameplay, 5);
        if (gameplay.PlrMat == null)
        {
            gameplay.PlrMat = Make("PlayerMesh", player.transform);
            gameplay.PlrMat.AddComponent<SkinnedMeshRenderer>();
        }
        CheckPoint uniform = Checkpoint(level, "Checkpoint", new Vector3(500f, 0f, 50f), CheckPointType.ChangeUniform, 100, "Put on the worker's uniform");
        uniform.Uniform = new Material { name = "WorkerUniform" };
        uniform.PlayerTextureToChange = TextureName.WorkerTexture;
        CheckPoint attack = uniform.NextCheckpoint = Checkpoint(level, "Checkpoint2", new Vector3(500f, 0f, 100f), CheckPointType.MakeGangstersAttack, 100, "Get into the boss's house");
        attack.GangstersToAttack = new[] { Gangster("Guard1", level.transform, false, null), Gangster("Guard2", level.transform, false, null) };
        CheckPoint hostage = attack.NextCheckpoint = Checkpoint(level, "Checkpoint3", new Vector3(500f, 0f, 150f), CheckPointType.TakeHostage, 100, "Take the boss hostage");
        hostage.GangstersToAttack = new[] { Gangster("Boss", level.transform, true, null) };
        hostage.GangstersToAttack[0].transform.position = new Vector3(500f, 0f, 155f);
        CheckPoint money = hostage.NextCheckpoint = Checkpoint(level, "Checkpoint4", new Vector3(500f, 0f, 200f), CheckPointType.Collect, 200, "Collect the money");
        money.isLevelComplete = true;
        money.fence = Make("Fence", level.transform).AddComponent<Rigidbody>();
        money.fence.isKinematic = true;
        CheckPoint ambush = hostage.NonHostageCP = Checkpoint(level, "Ambush", new Vector3(500f, 0f, 150f), CheckPointType.MakeGangstersAttack, 0, "No gun: fight the boss's men");
        ambush.GangstersToAttack = new[] { Gangster("Guard3", level.transform, false, null) };
        ambush.NextCheckpoint = money;

        // Level 7: a route of three points for the car; the last one completes the level.
        level = LevelObject(gameplay, 7);
        DrivableCar(level.transform, wreck);
        CheckPointsHandler route = Make("Route", level.transform).AddComponent<CheckPointsHandler>();
        for (int i = 1; i <= 3; i++)
        {
            GameObject point = Trigger(route.gameObject, "Point" + i, new Vector3(700f, 0f, 40f * i), 8f);
            point.SetActive(true);
            point.AddComponent<OffscreenLocator>().hmel = hud;
            point.AddComponent<CheckPointObject>();
            Label("Marker", point.transform, "marker");
        }

        // Level 8: the car delivered to the destination.
        level = LevelObject(gameplay, 8);
        DrivableCar(level.transform, wreck);
        Trigger(level, "Destination", new Vector3(800f, 0f, 100f), 8f).AddComponent<StartPointController>().gameObject.SetActive(true);

        // Level 12: plant the bomb on the boss's car, not the other one, then run before it goes off.
        level = LevelObject(gameplay, 12);
        Checkpoint(level, "Checkpoint", new Vector3(1200f, 0f, 50f), CheckPointType.Plant_Bomb, 100, "Find the boss's car and plant the bomb");
        GameObject runAway = Trigger(level, "RunAway", new Vector3(1200f, 0f, 100f), 8f);
        CheckpointObjectives runObjective = runAway.AddComponent<CheckpointObjectives>();
        runObjective.objectivesText = "Run away before the bomb goes off";
        Engine.LeaveEmpty(runObjective, "hudListner");
        GameObject wrongCar = Make("WrongCarScene", level.transform, false);
        CutSceneCamera fail = wrongCar.AddComponent<CutSceneCamera>();
        fail.islevelFail = true;
        fail.HasTween = fail.HasDialogues = false;
        fail.EndTime = 2f;
        GameObject bossCar = BombCar(level, "BossCar", new Vector3(1200f, 0f, 100f), true, runAway, wrongCar);
        BombCar(level, "OtherCar", new Vector3(1210f, 0f, 100f), false, runAway, wrongCar);
        BombRunaway bomb = runAway.AddComponent<BombRunaway>();
        bomb.bombObjectParent = bossCar;
        bomb.bombDestroyObjects = new[] { bossCar.transform.Find("Body").gameObject };
        bomb.explosionEffect = Make("BombExplosion", level.transform, false);
    }

    /// <summary>A parked car whose trigger plants the bomb: CarBombScript says whether it is the right car, BombCheck then opens success or fail.</summary>
    static GameObject BombCar(GameObject level, string name, Vector3 at, bool right, GameObject success, GameObject fail)
    {
        GameObject car = Trigger(level, name, at);
        car.SetActive(true);
        car.AddComponent<Rigidbody>().mass = 1200f;
        Make("Body", car.transform);
        car.AddComponent<CarBombScript>().isCorrectCar = right;
        BombCheck check = car.AddComponent<BombCheck>();
        check.CheckpointSuccess = success;
        check.CheckpointFail = fail;
        return car;
    }
}
