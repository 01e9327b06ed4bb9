using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The missions of the gameplay scene: the HUD's objective line and bomb button, the tutorial message box,
/// and the levels' checkpoints (level 1 in order, level 5's actions), the checkpoint route (level 7), the
/// destination (level 8) and the bomb cars (level 12).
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
        if (player.GetComponent<GrappleAndClimbingAnimationHandler>() == null) player.AddComponent<GrappleAndClimbingAnimationHandler>();
        if (player.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>() == null) player.AddComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>();

        // Level 1: walk to the markers in order; the last one is picked up and ends the level.
        GameObject level = LevelObject(gameplay, 1);
        CheckPoint first = Checkpoint(level, "Checkpoint", new Vector3(100f, 0f, 50f), CheckPointType.ActivateNextPoint, 50, "Walk to the marker");
        CheckPoint second = first.NextCheckpoint = Checkpoint(level, "Checkpoint2", new Vector3(100f, 0f, 100f), CheckPointType.ActivateNextPoint, 50, "Walk on to the next marker");
        second.NextCheckpoint = Checkpoint(level, "Checkpoint3", new Vector3(130f, 0f, 100f), CheckPointType.Collect, 100, "Pick up the package");
    }
}
