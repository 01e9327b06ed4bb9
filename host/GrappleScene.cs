using UnityEngine;

/// <summary>
/// The grappling hook and climbing on the player, and on level 1 a climbable building, a light crate and a
/// TNT ramp in front of the start.
/// </summary>
public static partial class Scenes
{
    /// <summary>The layer of the buildings that the hook flies to and the player climbs.</summary>
    public const int ClimbableLayer = 11;

    /// <summary>The hook throws from the hand along the fight handler's aim; the climb rays start at the body and
    /// above the head.</summary>
    static void GameplayGrapple(GameplayScript gameplay)
    {
        GameObject player = gameplay.playerHandler.player;
        if (player.GetComponent<GrappleAndClimbingAnimationHandler>() == null) player.AddComponent<GrappleAndClimbingAnimationHandler>();
        player.AddComponent<SimpleUtilityLocomotion>().MainOrbitCamera = gameplay.mainCamera.gameObject;
        player.AddComponent<LineRenderer>();
        GroundCheck ground = player.AddComponent<GroundCheck>();
        ground.GroundCheckObject = PlayerPoint(player, "GroundCheck", new Vector3(0f, 0.1f, 0f)).gameObject;
        ground.MaximumGroundHeight = 0.3f;
        ground.GroundLayer = 1 | 1 << ClimbableLayer;
        ClimbingMechanics climbing = player.AddComponent<ClimbingMechanics>();
        climbing.CLimbableObjects = 1 << ClimbableLayer;
        climbing.ObjectDistance = 1f;
        climbing.ClimbUpRaycaster = PlayerPoint(player, "ClimbUpRaycaster", new Vector3(0f, 1.8f, 0f)).gameObject;
        climbing.TopTrackingRange = 1f;
        GrapplingHook hook = player.AddComponent<GrapplingHook>();
        hook.GrapplingHand = PlayerPoint(player, "GrapplingHand", new Vector3(0.3f, 1.3f, 0.3f)).gameObject;
        hook.LayersToGraple = 1 | LayerMask.GetMask("Enemy", "GangsterEnemy") | 1 << ClimbableLayer;
        hook.GrapplingDistance = 40f;
        hook.MaximumWeight = 50f;
        hook.ObjectPullForce = 60f;
        hook.FlySpeed = 30f;

        Transform level = gameplay.levelSpawnHandler.levels[0].transform;
        Vector3 start = level.GetComponent<LevelData>().StartPosition.position;
        GameObject building = Make("ClimbBuilding", level);
        building.layer = ClimbableLayer;
        building.transform.position = start + new Vector3(0f, 5f, 30f);
        building.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 2f);

        // A parked car beside the ramp; its wreck (a prefab, kept under an inactive holder) takes its place and
        // blows apart when the car blows up.
        GameObject wreck = Make("ParkedCarWreck", Make("Prefabs", level, false).transform);
        wreck.AddComponent<CarExplosion>();
        CarBody("ParkedCar", level, start + new Vector3(9f, 0f, 4f), wreck);

        GameObject crate = Make("Crate", level);
        crate.transform.position = start + new Vector3(-3f, 0f, 8f);
        crate.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
        crate.AddComponent<Rigidbody>().mass = 10f;

        GameObject ramp = Make("TNTRamp", level);
        ramp.tag = "ExplosiveRamp";
        ramp.transform.position = start + new Vector3(5f, 0f, 8f);
        GameObject tnt = Make("TNT", ramp.transform);
        tnt.tag = "ExplosiveRamp";
        BoxCollider box = tnt.AddComponent<BoxCollider>();
        box.center = new Vector3(0f, 0.8f, 0f);
        box.size = new Vector3(1f, 1.6f, 1f);
        Explosion explosion = tnt.AddComponent<Explosion>();
        explosion.explosionForce = 5000f;
        explosion.explosionRadius = 10f;
        ramp.AddComponent<ExplosiveRamp>().tnt = tnt;
    }

    static Transform PlayerPoint(GameObject player, string name, Vector3 localPosition)
    {
        Transform t = Make(name, player.transform).transform;
        t.localPosition = localPosition;
        return t;
    }
}
