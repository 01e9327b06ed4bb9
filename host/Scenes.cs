/*
 * Builds the menus scene from named placeholder objects and registers it, with the gameplay
 * builder, under the scene names the game loads. Make and Label create the objects, and the sound
 * and level-selection builders fill in their own parts. BuildMenus reuses any SubMenusManager,
 * SoundManager or PlayerDataController already present. It then builds four screens and hands them
 * to MenuManager.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, in build order, built from the objects that the game's code looks up by field, name
/// and tag. What is left unset gets the engine's blank placeholders.
/// </summary>
public static partial class Scenes
{
    public const string Menus = "MenusScene";
    public const string Gameplay = "0_1Gangster_sim 3_new 1";

    /// <summary>
    /// Pairs each scene name with its builder, so it must run before either scene is loaded by
    /// name.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(Menus, BuildMenus);
        Engine.RegisterScene(Gameplay, BuildGameplay);
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        // Passing false keeps the new object's local position, rotation and scale, so a fresh
        // object lands exactly on its parent.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static UILabel Label(string name, Transform parent, string text)
    {
        UILabel label = Make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static void Sounds()
    {
        GameObject go = Make("SoundManager");
        AudioSource music = go.AddComponent<AudioSource>();
        SoundManager sounds = go.AddComponent<SoundManager>();
        sounds.gamePlayEffectsSource = Make("Effects", go.transform).AddComponent<AudioSource>();
        // Each public AudioClip field of SoundManager gets an empty clip named after the field, so
        // no clip reference is left null.
        foreach (var field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sounds, new AudioClip { name = field.Name });
    }

    /// <summary>
    /// Two panels of twelve level buttons, named by their level number.
    /// </summary>
    static GameObject LevelSelection()
    {
        GameObject levels = Make("LevelSelection", null, false);
        Label("title", levels.transform, "Select a level");
        LevelSelectionMenuManager manager = levels.AddComponent<LevelSelectionMenuManager>();
        manager.coinsLabel = Label("coinsLabel", levels.transform, "");
        manager.coinsLabel.gameObject.AddComponent<CoinsLabel>();
        manager.LevelPanel1 = Make("LevelPanel1", levels.transform);
        manager.LevelPanel2 = Make("LevelPanel2", levels.transform, false);
        // Levels 1 to 12 go into LevelPanel1 and 13 to 24 into LevelPanel2. For example, level 13
        // becomes a label named "13" under the panel that starts hidden.
        for (int level = 1; level <= 24; level++)
        {
            UILabel button = Label(level.ToString(), (level <= 12 ? manager.LevelPanel1 : manager.LevelPanel2).transform, level.ToString());
            // The shared tag lets code that looks buttons up by tag find all 24.
            button.tag = "btnLevel";
            button.gameObject.AddComponent<LevelSelectionMenuListnerNew>();
        }
        return levels;
    }

    static void BuildMenus()
    {
        Make("GameManager").AddComponent<GameManager>();
        // These three are only built when none exists yet, so loading the menus scene again does
        // not duplicate them.
        if (Object.FindObjectOfType<SubMenusManager>() == null) Make("SubMenusManager").AddComponent<SubMenusManager>();
        if (Object.FindObjectOfType<SoundManager>() == null) Sounds();
        if (Object.FindObjectOfType<PlayerDataController>() == null) Profile();

        GameObject main = Make("MainMenu");
        Label("title", main.transform, "Main menu");
        MainMenuEventListner listener = main.AddComponent<MainMenuEventListner>();
        listener.coinsLabel = Label("coinsLabel", main.transform, "");
        listener.FbBtn = Label("FbBtn", main.transform, "Facebook").gameObject;
        // The two social buttons tween to different heights, 120 and 240, so they do not overlap.
        listener.FbBtn.AddComponent<TweenPosition>().to = new Vector3(0f, 120f, 0f);
        listener.TwitterBtn = Label("TwitterBtn", main.transform, "Twitter").gameObject;
        listener.TwitterBtn.AddComponent<TweenPosition>().to = new Vector3(0f, 240f, 0f);

        // The mode buttons call the main menu's script, which also keeps the modes' lock sprites.
        GameObject modes = Make("ModeSelection", null, false);
        Label("title", modes.transform, "Select a mode");
        modes.AddComponent<MainMenuEventListner>();
        GameObject levels = LevelSelection();
        GameObject loading = Make("Loading", null, false);
        Label("title", loading.transform, "Loading");
        // Under the kept SubMenusManager, so the loading screen outlives this scene and hands over to gameplay.
        loading.transform.SetParent(GameObject.Find("SubMenusManager").transform, false);
        loading.AddComponent<LoadingMenuEventListner>().loadingBg = new[] { Make("bg1", loading.transform), Make("bg2", loading.transform) };

        // Only the main menu starts active. The array order is main, modes, levels, loading.
        Make("MenuManager").AddComponent<MenuManager>().menus = new[] { main, modes, levels, loading };
    }
}
