using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay scene: the gameplay script with its handlers, the levels, the player, the cameras and the HUD.
/// Each group has its own method; other areas add theirs (host/&lt;Area&gt;Scene.cs) with one line in BuildGameplay.
/// </summary>
public static partial class Scenes
{
    /// <summary>One level object a level button of the menu (24 levels, 8 a panel).</summary>
    public const int LevelCount = 24;

    /// <summary>The levels whose objective runs against the clock.</summary>
    static readonly int[] TimedLevels = { 10, 15, 21, 22 };

    static void BuildGameplay()
    {
        Make("GameManager").AddComponent<GameManager>();
        if (Object.FindObjectOfType<SoundManager>() == null) Sounds();

        GameObject root = Make("Gameplay");
        GameplayScript gameplay = root.AddComponent<GameplayScript>();
        gameplay.trafficController = Make("Traffic", root.transform).AddComponent<TrafficController>();
        gameplay.gangsterHandler = Make("Gangsters", root.transform).AddComponent<NewGangsterHandler>();

        GameplayLevels(gameplay);
        GameplayPlayer(gameplay);
        GameplayCameras(gameplay);
        GameplayHud(gameplay);
        GameplayFight(gameplay);
        GameplayCars(gameplay);
        GameplayGrapple(gameplay);
        GameplayMissions(gameplay);
        GameplayPedestrians(gameplay);
        GameplayStory(gameplay);
    }

    /// <summary>A level object each (LevelData, LevelHandler, LevelObjectsHandler), the ground, the managers.</summary>
    static void GameplayLevels(GameplayScript gameplay)
    {
        GameObject ground = Make("Ground");
        ground.tag = "Ground";
        ground.AddComponent<BoxCollider>().size = new Vector3(2000f, 0.2f, 2000f);
        ground.transform.position = new Vector3(0f, -0.1f, 0f);

        GameObject root = Make("Levels");
        gameplay.levelSpawnHandler = root.AddComponent<LevelSpawnHandler>();
        gameplay.levelsManager = root.AddComponent<LevelsManager>();
        gameplay.levelSpawnHandler.levels = new GameObject[LevelCount];
        gameplay.levelsManager.levels = new LevelsManager.LevelItem[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            int number = i + 1;
            GameObject level = Make("Level" + number, root.transform, false);
            LevelData data = level.AddComponent<LevelData>();
            data.StartPosition = Make("Start", level.transform).transform;
            data.StartPosition.position = new Vector3(number * 100f, 0f, 0f);
            data.startCamPosition = Make("CameraStart", level.transform).transform;
            data.startCamPosition.position = new Vector3(number * 100f, 3f, -6f);

            // The first checkpoint, with its mini-map marker; the missions fill in the rest.
            GameObject checkpoint = Make("Checkpoint", level.transform, false);
            checkpoint.transform.position = new Vector3(number * 100f, 0f, 50f);
            Make("MapMarker", checkpoint.transform).AddComponent<MarkerObj>();
            level.AddComponent<LevelHandler>().checkpoints = new[] { checkpoint.transform };
            level.AddComponent<LevelObjectsHandler>();
            if (System.Array.IndexOf(TimedLevels, number) >= 0) level.AddComponent<LevelTimeHandler>();

            gameplay.levelSpawnHandler.levels[i] = level;
            // The first five levels are the tutorials.
            gameplay.levelsManager.levels[i] = new LevelsManager.LevelItem
            {
                levelObject = level, PlayerPosition = data.StartPosition,
                type = number <= 5 ? LevelsManager.LevelItem.LevelType.TUTORIAL : LevelsManager.LevelItem.LevelType.GAMEPLAY
            };
        }
    }

    /// <summary>The player on foot: tag Player, physics, animator, controls, health, fighting, jetpack.</summary>
    static void GameplayPlayer(GameplayScript gameplay)
    {
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        CapsuleCollider body = player.AddComponent<CapsuleCollider>();
        body.center = new Vector3(0f, 0.9f, 0f);
        body.height = 1.8f;
        body.radius = 0.3f;
        player.AddComponent<Animator>();
        player.AddComponent<NavMeshObstacle>();
        player.AddComponent<ThirdPersonUserControl>();
        player.AddComponent<AICharacterControl>().enabled = false;
        player.GetComponent<NavMeshAgent>().enabled = false;
        player.AddComponent<HealthPlayer>();
        player.AddComponent<IKControl>();
        player.AddComponent<PlayerFightHandler>().weaponsList = new[] { new WeaponEntity { Mode = CombatMode.MeleeFight } };
        player.AddComponent<SensorLayerChanger>();
        Make("Player Sensor", player.transform);

        PlayerHandler handler = player.AddComponent<PlayerHandler>();
        handler.player = player;
        handler.gamepscript = gameplay;
        handler.DirectionalArrow = Make("DirectionalArrow", player.transform).AddComponent<PointTowards>();
        // The jetpack's flames burn while flying; the fuel gauge runs with them.
        handler.LeftJectPackEffect = Make("JetpackLeft", player.transform, false);
        handler.RightJectPackEffect = Make("JetpackRight", player.transform, false);
        handler.LeftJectPackEffect.AddComponent<JetPackCountDown>().JetpackFlyTime = 10f;
        gameplay.playerHandler = handler;
    }

    /// <summary>The main camera orbiting the player, and the mini-map camera above it.</summary>
    static void GameplayCameras(GameplayScript gameplay)
    {
        GameObject go = Make("MainCamera");
        go.tag = "MainCamera";
        gameplay.mainCamera = go.AddComponent<Camera>();
        gameplay.CameraListener = go.AddComponent<AudioListener>();
        go.AddComponent<ThirdPersonOrbitCam>().enabled = false;
        PlayerCamera playerCamera = go.AddComponent<PlayerCamera>();
        playerCamera.target = gameplay.playerHandler.player.transform;
        gameplay.playerHandler.mainCamera = go;
        gameplay.playerHandler.playerCameraScript = playerCamera;

        GameObject map = Make("MiniMapCamera");
        map.tag = "MiniMapCamera";
        map.transform.position = new Vector3(0f, 100f, 0f);
        map.AddComponent<Camera>();
        map.AddComponent<FollowPlayerMiniMap>().player = playerCamera.target;
        map.AddComponent<MatchRotation>().Player = playerCamera.target;
        gameplay.MMcam = map;
    }

    static Text UiText(string name, Transform parent, bool active = true)
    {
        return Make(name, parent, active).AddComponent<Text>();
    }

    /// <summary>The HUD: cash and coins, level timer, objectives, health, joystick, fly and pause buttons.</summary>
    static void GameplayHud(GameplayScript gameplay)
    {
        GameObject go = Make("HUD");
        go.tag = "Hud";
        gameplay.hudCanvas = go.AddComponent<Canvas>();
        HUDMenuEventListner hud = go.AddComponent<HUDMenuEventListner>();
        gameplay.hudListner = hud;

        hud.cashLbl = UiText("cashLbl", go.transform);
        hud.cash = UiText("cash", go.transform);
        hud.timerLabel = UiText("timerLabel", go.transform, false);
        hud.ObjectivesPanel = Make("ObjectivesPanel", go.transform, false);
        hud.objectiveText = UiText("objectiveText", hud.ObjectivesPanel.transform);
        // Set_HealthBar shows half the health: 200, a health box's most, fills the bar.
        hud.healthBar = Make("healthBar", go.transform).AddComponent<Slider>();
        hud.healthBar.maxValue = 100f;
        hud.healthBar.value = 50f;
        hud.mJoystick = Make("Joystick", go.transform).AddComponent<SimpleJoystick>();
        hud.pauseBtn = Make("pauseBtn", go.transform);
        hud.FlyOnBtn = Make("FlyOnBtn", go.transform);
        gameplay.playerHandler.LeftJectPackEffect.GetComponent<JetPackCountDown>().RefillBar = Make("JetpackFuel", hud.FlyOnBtn.transform).AddComponent<Image>();
    }
}
