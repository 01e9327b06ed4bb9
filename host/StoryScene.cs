using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The story and the tutorial: the HUD's dialogue, bribe and tutorial parts, the phone, the player's clothes,
/// a gangster to talk to and bribe (level 6), the cut-scene cameras (levels 2, 7, 15, 16, 17), a comic
/// (level 20) and the tutorial objects of levels 1 to 3.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The cut-scenes a level plays, in order (GameplayScript.killEnemy): the kills that start each, its
    /// level-end and level-fail flags.
    /// </summary>
    static readonly (int level, int kills, bool end, bool fail)[] CutScenes =
    {
        (2, 2, true, false), (7, 5, true, false), (15, 7, false, false), (15, 12, true, false), (16, 7, false, true),
        (17, 5, false, false), (17, 12, true, false)
    };

    static void GameplayStory(GameplayScript gameplay)
    {
        HUDMenuEventListner hud = gameplay.hudListner;
        var levels = new Transform[LevelCount];
        for (int i = 0; i < LevelCount; i++) levels[i] = gameplay.levelSpawnHandler.levels[i].transform;

        StoryTutorial(gameplay, hud, levels);
        StoryDialoguePanels(hud);
        StoryPhone(gameplay);
        StoryClothes(gameplay);
        // The body a killed gangster leaves (a template), pushed away from the player.
        GameObject ragdoll = Make("StoryRagdoll", null, false);
        ragdoll.AddComponent<Rigidbody>();
        ragdoll.AddComponent<AddForce>();
        StoryBribe(levels[5], ragdoll);
        foreach (var scene in CutScenes) StoryCutScene(levels[scene.level - 1], scene.kills, scene.end, scene.fail, ragdoll);
        // Level 20 (the cars to rob, shown in pictures) opens with a comic.
        StoryComic(levels[19], hud);
    }

    /// <summary>A HUD part that another area may have built already.</summary>
    static GameObject StoryHudPart(ref GameObject field, string name, Transform hud)
    {
        if (field == null) field = Make(name, hud);
        return field;
    }

    static GameObject StoryText(string name, Transform parent, string text, bool active = true)
    {
        Text label = UiText(name, parent, active);
        label.text = text;
        return label.gameObject;
    }

    static GameObject StoryTrigger(string name, Transform parent, Vector3 at, string tag = "Untagged")
    {
        GameObject go = Make(name, parent);
        go.tag = tag;
        go.transform.position = at;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(2f, 2f, 2f);
        return go;
    }

    static CheckPoint StoryCheckPoint(string name, Transform level, Vector3 at, bool active)
    {
        GameObject go = StoryTrigger(name, level, at);
        go.SetActive(active);
        CheckPoint point = go.AddComponent<CheckPoint>();
        point.NextObjective = InstructionTextContainer.globalLines[1];
        Engine.LeaveEmpty(point, "NextCheckpoint");
        return point;
    }

    /// <summary>
    /// The tutorial: its manager with the HUD buttons it shows and hides, the message box and the guide
    /// hands (each beside its button, with the tutorial's words); level 1's items to pick and Lucia, level 3's
    /// fight point (level 2's two opponents come with its cut-scene).
    /// </summary>
    static void StoryTutorial(GameplayScript gameplay, HUDMenuEventListner hud, Transform[] levels)
    {
        Transform t = hud.transform;
        // The missions' tutorial manager, with its message box, if they built it.
        TutorialManager tutorial = gameplay.tutorialManger ?? (gameplay.tutorialManger = Make("Tutorial").AddComponent<TutorialManager>());
        tutorial.TouchPad = StoryHudPart(ref hud.touchpad, "touchpad", t);
        tutorial.JoyStick = hud.mJoystick.gameObject;
        tutorial.FightBtn = hud.AttackHandBtn;
        tutorial.WeaponBtn = hud.WeaponBtn = hud.wpImage.gameObject;
        tutorial.FlyOnBtn = hud.FlyOnBtn;
        tutorial.FlyOffBtn = StoryHudPart(ref hud.FlyOffBtn, "FlyOffBtn", t);
        tutorial.DriveBtn = StoryHudPart(ref hud.driveEnterBtn, "driveEnterBtn", t);
        if (tutorial.MessageBox == null)
        {
            tutorial.MessageBox = Make("MessageBox", t, false);
            tutorial.MessageText = UiText("MessageText", tutorial.MessageBox.transform);
        }

        tutorial.TouchPadHand = StoryText("TouchPadHand", tutorial.TouchPad.transform, InstructionTextContainer.instructions_1[1], false);
        tutorial.JoystickPointer = StoryText("JoystickPointer", tutorial.JoyStick.transform, InstructionTextContainer.instructions_1[3], false);
        tutorial.FightBtnPointer = StoryText("FightBtnPointer", tutorial.FightBtn.transform, InstructionTextContainer.instructions_2[2], false);
        tutorial.WeaponBtnPointer = StoryText("WeaponBtnPointer", tutorial.WeaponBtn.transform, InstructionTextContainer.instructions_4[1], false);
        tutorial.FireBtnPointer = StoryText("FireBtnPointer", hud.AttackFireBtn.transform, InstructionTextContainer.instructions_2[1], false);
        // The touchpad hand is drawn in two frames and pulses on level 1; the weapon hand pulses on level 4.
        tutorial.TouchPadHand.AddComponent<ImageAnim>().img = new[] { Make("Frame1", tutorial.TouchPadHand.transform), Make("Frame2", tutorial.TouchPadHand.transform, false) };
        tutorial.TouchPadHand.AddComponent<TweenScale>().enabled = false;
        tutorial.TouchPadHand.AddComponent<TweenColor>().enabled = false;
        tutorial.TouchPadHand.AddComponent<EnableTweens>();
        tutorial.WeaponBtnPointer.AddComponent<TweenScale>().enabled = false;
        tutorial.WeaponBtnPointer.AddComponent<Enabletween>();

        // Level 1: after the touchpad step, Point3 shows the three items to pick with the joystick.
        Vector3 start = levels[0].GetComponent<LevelData>().StartPosition.position;
        GameObject point3 = Make("Point3", levels[0], false);
        for (int i = 1; i <= 3; i++)
        {
            GameObject item = StoryTrigger("Item" + i, point3.transform, start + new Vector3(4f * (i - 2), 0.5f, 10f));
            item.AddComponent<DisableJoystickTutorial>();
            RotationHelper spin = item.AddComponent<RotationHelper>();
            spin.duration = 2f;
            spin.rotation = 360;
        }
        GameObject lucia = StoryTrigger("Lucia", levels[0], start + new Vector3(3f, 0f, 3f));
        lucia.AddComponent<Lucia>().anim = lucia.AddComponent<Animator>();

        StoryTrigger("FightPoint", levels[2], levels[2].GetComponent<LevelData>().StartPosition.position + new Vector3(0f, 0f, 20f), "FightPoint");
    }

    /// <summary>
    /// The dialogue panel (the line, who speaks: 0 the other one, 1 the player, the next button) and the
    /// bribe panel with its button, shown beside a bribeable gangster.
    /// </summary>
    static void StoryDialoguePanels(HUDMenuEventListner hud)
    {
        Transform panel = (hud.dialoguePanel = Make("dialoguePanel", hud.transform, false)).transform;
        hud.dialogueText = UiText("dialogueText", panel);
        hud.DialogueImages = new[] { StoryText("speakerImage", panel, "(them)", false), StoryText("playerImage", panel, "(you)", false) };
        hud.tapToContinueTxt = StoryText("tapToContinueTxt", panel, "Tap to continue", false);
        hud.nextbtn = StoryText("nextbtn", panel, "Next");
        hud.finishBtn = StoryText("finishBtn", panel, "Finish", false);
        // The dialogue hides the controls until it is over.
        hud.hudItems = new[] { hud.mJoystick.gameObject, hud.touchpad, hud.pauseBtn };

        hud.bribePanel = Make("bribePanel", hud.transform);
        hud.bribeButton = StoryText("bribeButton", hud.bribePanel.transform, "Bribe", false);
    }

    /// <summary>The gameplay's call system; the player's phone, shown while on a call.</summary>
    static void StoryPhone(GameplayScript gameplay)
    {
        GameObject player = gameplay.playerHandler.player;
        gameplay.gameObject.AddComponent<CallSystem>();
        player.AddComponent<PhoneCallBehaviour>().Phone = Make("Phone", player.transform, false);
    }

    /// <summary>
    /// The player's body (the missions' player mesh, if they built it) wears the player's material; the clothes
    /// are its textures. Level 9 starts in the worker's uniform.
    /// </summary>
    static void StoryClothes(GameplayScript gameplay)
    {
        GameObject player = gameplay.playerHandler.player;
        TextureName[] names = { TextureName.NormalTexture, TextureName.WorkerTexture, TextureName.CopTexture, TextureName.ChaffeurUniform };
        var textures = new TextureEntity[names.Length];
        for (int i = 0; i < names.Length; i++) textures[i] = new TextureEntity { textureName = names[i], Texture = new Texture2D { name = names[i].ToString() } };
        var material = new Material { name = "PlayerMaterial", mainTexture = textures[0].Texture };
        CharacterClothHandler clothes = player.AddComponent<CharacterClothHandler>();
        clothes.Textures = textures;
        clothes.PlayerMaterial = material;

        if (gameplay.PlrMat == null)
        {
            gameplay.PlrMat = Make("PlayerMesh", player.transform);
            gameplay.PlrMat.AddComponent<SkinnedMeshRenderer>();
        }
        gameplay.PlrMat.GetComponent<Renderer>().sharedMaterial = material;
        gameplay.PlrMat.AddComponent<SkinChanger>().WorkerUniform = new Material { name = "WorkerUniform", mainTexture = textures[1].Texture };
    }

    /// <summary>
    /// A gangster who talks when the player reaches his dialogue trigger, takes a bribe of 50 coins and fights
    /// a player who comes from behind. He stands still (fighting and behaviour tree off); his bribe zone is his
    /// first collider.
    /// </summary>
    static void StoryBribe(Transform level, GameObject ragdoll)
    {
        Vector3 at = level.GetComponent<LevelData>().StartPosition.position + new Vector3(0f, 0f, 15f);
        GameObject go = Make("BribeGangster", level);
        go.tag = "Gangster";
        go.transform.position = at;
        SphereCollider zone = go.AddComponent<SphereCollider>();
        zone.isTrigger = true;
        zone.radius = 3f;
        go.AddComponent<BoxCollider>().center = new Vector3(0f, 0.9f, 0f);
        go.AddComponent<CapsuleCollider>().enabled = false;
        go.AddComponent<Animator>();
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<HealthEnemy>().ragdoll = ragdoll;
        go.AddComponent<GangsterScript>();
        go.AddComponent<GangsterFightHandler>().enabled = false;
        go.AddComponent<ScoreManager>().humanType = ScoreManager.HumanType.Gangster;
        BribeGangster bribe = go.AddComponent<BribeGangster>();
        bribe.bribeAmmount = 50;
        (bribe.btScript = go.AddComponent<BehaviorTree>()).enabled = false;
        bribe.red = Make("red", go.transform, false);
        bribe.green = Make("green", go.transform, false);
        bribe.dialogueArray = new[] { "Stop right there. Nobody walks past us for free.", "How much?", "Fifty coins, or you deal with all of us." };
        bribe.isPlayerSpeakingArray = new[] { 0, 1, 0 };
        bribe.NextCheckpoint = StoryCheckPoint("CheckpointAfterBribe", level, at + new Vector3(0f, 0f, 20f), false);
        StoryTrigger("DialogueTrigger", go.transform, at - new Vector3(0f, 0f, 4f), "DialogueTrigger");
        StoryTrigger("BackCollider", go.transform, at + new Vector3(0f, 0f, 2f), "backCollider");
    }

    /// <summary>
    /// A cut-scene camera of the level, played by LevelData.NextCutScene: it moves in from the main camera's
    /// place and plays its dialogue, with the end or fail of the level after it if flagged. The gangsters to
    /// kill before it stand in a row ahead of the start.
    /// </summary>
    static void StoryCutScene(Transform level, int kills, bool end, bool fail, GameObject ragdoll)
    {
        LevelData data = level.GetComponent<LevelData>();
        for (int i = 1; i <= kills; i++)
            if (level.Find("Gangster" + i) == null)
                Gangster("Gangster" + i, level, true, ragdoll).transform.position = data.StartPosition.position + new Vector3(3f * i - 20f, 0f, 12f);
        var cameras = new List<GameObject>(data.CutSceneCameras ?? new GameObject[0]);
        GameObject go = Make("CutScene" + (cameras.Count + 1), level, false);
        go.transform.position = data.StartPosition.position + new Vector3(0f, 4f, 20f);
        go.transform.eulerAngles = new Vector3(15f, 180f, 0f);
        go.AddComponent<Camera>();
        CutSceneCamera cut = go.AddComponent<CutSceneCamera>();
        cut.islevelEnd = end;
        cut.islevelFail = fail;
        // No vehicle of the player's to hold still, no car to start, no boss to hide.
        Engine.LeaveEmpty(cut, "PlayerVeh");
        Engine.LeaveEmpty(cut, "CarToEnable");
        Engine.LeaveEmpty(cut, "boss");
        cut.BGST = go.AddComponent<BribeGangster>();
        Engine.LeaveEmpty(cut.BGST, "NextCheckpoint");
        cut.BGST.isBribeable = false;
        cut.BGST.dialogueArray = new[] { "You took down my men.", "Your boss is next." };
        cut.BGST.isPlayerSpeakingArray = new[] { 0, 1 };
        cameras.Add(go);
        data.CutSceneCameras = cameras.ToArray();
    }

    /// <summary>
    /// A level's comic, shown at its start over a hidden HUD: a tap turns the page; after the last page the
    /// close button (KillME on the level's Comic) gives the HUD back. Its handler sits in the level, so it
    /// runs on that level only: every slot of its list (one a level, none empty) holds this comic.
    /// </summary>
    static void StoryComic(Transform level, HUDMenuEventListner hud)
    {
        GameObject root = Make("Comic", level);
        ComicHandler comics = root.AddComponent<ComicHandler>();
        root.AddComponent<TutorialEventListner>().finalTutorial = true;
        comics.HUD = hud.gameObject;
        GameObject pages = Make("Pages", root.transform, false);
        comics.Comics = Enumerable.Repeat(pages, LevelCount).ToArray();
        GameObject next = StoryText("Close", root.transform, "Play", false);
        for (int page = 2; page >= 1; page--)
        {
            GameObject panel = Make("Page" + page, pages.transform, page == 1);
            FadeIn fade = panel.AddComponent<FadeIn>();
            fade.Img = panel.AddComponent<RawImage>();
            fade.Img.color = new Color(1f, 1f, 1f, 0f);
            fade.ImgText = UiText("caption", panel.transform);
            fade.ImgText.text = level.name + " comic, page " + page;
            fade.lastScript = page == 2;
            fade.NextScript = next;
            next = panel;
        }
    }
}
