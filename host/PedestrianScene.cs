/*
 * Builds the saved profile (a "Profile" object holding four guns and a ten-step rank table) and
 * the gameplay scene's pedestrians. GameplayPedestrians hangs two trigger spheres on the main
 * camera, a 60-unit remove area and a 20-unit spawner that is given that remove area, so both
 * follow the view. It then creates the Pedestrians root, whose handler and pool are registered on
 * the gameplay script and the levels manager. Last, it lays two three-point paths with one
 * pedestrian each, a bumper trigger on every level's car, and a civilian with a runaway point.
 */
using UnityEngine;

/// <summary>
/// The saved profile (kept from the menu on), and the gameplay scene's pedestrians and civilians.
/// </summary>
public static partial class Scenes
{
    static PlayerGun Gun(Transform parent, int id, string name, PlayerDataController.GUN_STATE state, int unlockRank, int priceCash)
    {
        PlayerGun gun = Make(name, parent).AddComponent<PlayerGun>();
        gun.id = id;
        gun.gun_name = name;
        gun.gunState = state;
        gun.unlockRank = unlockRank;
        gun.priceCash = priceCash;
        // Damage rises with the id: ids 0 to 3 give 10, 20, 30 and 40.
        gun.damage = 10f * (id + 1);
        gun.capicty = 30;
        gun.totalBullets = 120;
        return gun;
    }

    // The profile: its guns, and the experience points each rank needs (rankData[rank] to pass rank).
    static void Profile()
    {
        GameObject go = Make("Profile");
        PlayerDataController data = go.AddComponent<PlayerDataController>();
        data.GunsList = new[]
        {
            Gun(go.transform, 0, "Shotgun", PlayerDataController.GUN_STATE.UNLOCKED, 1, 0),
            Gun(go.transform, 1, "AssultRifle", PlayerDataController.GUN_STATE.LOCKED, 3, 500),
            Gun(go.transform, 2, "Gatling", PlayerDataController.GUN_STATE.EQUIPED, 1, 0),
            Gun(go.transform, 3, "RocketLauncher", PlayerDataController.GUN_STATE.LOCKED, 6, 2000),
        };
        PlayerRankController rank = go.AddComponent<PlayerRankController>();
        int[] points = { 0, 100, 300, 600, 1000, 1500, 2100, 2800, 3600, 4500 };
        rank.rankData = new RankData[points.Length];
        // Each entry pairs the points threshold with three values that grow linearly with the
        // index, so i = 3 gives (600, 300, 15, 90) and rank 0 gets (0, 0, 0, 0).
        for (int i = 0; i < points.Length; i++) rank.rankData[i] = new RankData(points[i], 100 * i, 5 * i, 30 * i);
    }

    /// <summary>
    /// This overload is chosen by its (string, Transform, Vector3, string) signature; it sets a tag
    /// and keeps the box collider at its default size.
    /// </summary>
    static GameObject Trigger(string name, Transform parent, Vector3 position, string tag)
    {
        GameObject go = Make(name, parent);
        go.tag = tag;
        go.transform.position = position;
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    static SphereCollider Sphere(string name, Transform parent, float radius)
    {
        GameObject go = Make(name, parent);
        go.layer = 2;   // Ignore Raycast: shots pass through the areas around the view
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = radius;
        return sphere;
    }

    static void Pedestrian(string name, Transform parent, Vector3 position, GangsterPedistrianSpwanner spawner, GameObject player)
    {
        // The following GetComponent call relies on Person having already put a NavMeshAgent on
        // the object; without one it throws.
        GameObject go = Person(name, "Pedistrian", parent, true);
        go.transform.position = position;
        go.GetComponent<NavMeshAgent>().speed = 1.5f;
        HealthEnemy health = go.AddComponent<HealthEnemy>();
        health.mesh = Make("Mesh", go.transform);
        // The ragdoll starts inactive, and it carries a Rigidbody so that AddForce.Initialize has
        // a body to push.
        health.ragdoll = Make("Ragdoll", go.transform, false);
        health.ragdoll.AddComponent<Rigidbody>();
        health.ragdoll.AddComponent<AddForce>();
        go.AddComponent<EnemyFightHandler>();
        go.AddComponent<ScoreManager>().humanType = ScoreManager.HumanType.Pedestrian;
        PedistrianScript script = go.AddComponent<PedistrianScript>();
        script.spawner = spawner;
        script.self = go;
        script.target = player;
    }

    // The street beside level 1's start: two paths of points, their pedestrians, a civilian who runs away;
    // the drivable cars' hit trigger.
    // The main camera, on foot and in a car, carries the pedestrians' remove area and their spawner.
    static void GameplayPedestrians(GameplayScript gameplay)
    {
        GameObject player = gameplay.playerHandler.player;
        Transform view = gameplay.mainCamera.transform;
        // Both spheres are children of the camera, so the 60-unit remove area always encloses the
        // 20-unit spawn area around the view.
        SphereCollider remove = Sphere("PedestriansRemove", view, 60f);
        remove.tag = "PedestriansRemove";
        GangsterPedistrianSpwanner spawner = Sphere("PedestrianSpawner", view, 20f).gameObject.AddComponent<GangsterPedistrianSpwanner>();
        spawner.PedestrianRemover = remove;

        GameObject root = Make("Pedestrians");
        PedistriansHandler handler = root.AddComponent<PedistriansHandler>();
        handler.spwannerScript = spawner;
        handler.pedistrianPool = root.AddComponent<PedistriansPool>();
        gameplay.pedistriansHandler = handler;
        gameplay.levelsManager.PH = handler;

        Vector3 street = new Vector3(100f, 0f, 0f);
        Vector3[][] paths =
        {
            new[] { new Vector3(-30f, 0f, -25f), new Vector3(-30f, 0f, 0f), new Vector3(-30f, 0f, 25f) },
            new[] { new Vector3(-30f, 0f, 25f), new Vector3(0f, 0f, 30f), new Vector3(30f, 0f, 25f) },
        };
        for (int p = 0; p < paths.Length; p++)
        {
            GameObject path = Make("PedestrianPath" + (p + 1), root.transform);
            path.AddComponent<SWS.PathManager>();
            // Points are offsets from the street, so the first path's first point sits at (70, 0,
            // -25), tagged PedistrianPoint.
            for (int i = 0; i < paths[p].Length; i++) Trigger("Point" + (i + 1), path.transform, street + paths[p][i], "PedistrianPoint");
            // Each pedestrian starts on the first point of its own path.
            Pedestrian("Pedestrian" + (p + 1), root.transform, street + paths[p][0], spawner, player);
        }

        // The drivable cars' bumper: the trigger that runs people over.
        foreach (GameObject level in gameplay.levelSpawnHandler.levels)
        {
            // Find only looks at direct children named "Car", and levels without one are skipped.
            Transform car = level.transform.Find("Car");
            // The trigger is parented to the car and placed 2.5 units along its forward direction,
            // so it moves with the car's front.
            if (car != null) Trigger("VehicleHitTrigger", car, car.position + car.forward * 2.5f, "VehicleHitTrigger");
        }

        Trigger("RunawayPos", root.transform, street + new Vector3(-20f, 0f, -40f), "Vanish");
        GameObject civilian = Make("Civilian", root.transform);
        civilian.transform.position = street + new Vector3(-20f, 0f, -10f);
        civilian.AddComponent<CapsuleCollider>();
        civilian.AddComponent<NavMeshAgent>();
        Engine.LeaveEmpty(civilian.AddComponent<civilianScript>(), "target");   // it finds RunawayPos by name
    }
}
