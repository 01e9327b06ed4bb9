using UnityEngine;

/// <summary>
/// The game's scenes, in build order, built from the objects that the game's code looks up by field, name
/// and tag. What is left unset gets the engine's blank placeholders.
/// </summary>
public static partial class Scenes
{
    public const string Menus = "MenusScene";
    public const string Gameplay = "0_1Gangster_sim 3_new 1";

    public static void Register()
    {
        Engine.RegisterScene(Menus, BuildMenus);
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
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
        foreach (var field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sounds, new AudioClip { name = field.Name });
    }

    static void BuildMenus()
    {
        Make("GameManager").AddComponent<GameManager>();
        Make("SubMenusManager").AddComponent<SubMenusManager>();
        if (Object.FindObjectOfType<SoundManager>() == null) Sounds();
        if (Object.FindObjectOfType<PlayerDataController>() == null) Profile();

        GameObject main = Make("MainMenu");
        Label("title", main.transform, "Main menu");
        MainMenuEventListner listener = main.AddComponent<MainMenuEventListner>();
        listener.coinsLabel = Label("coinsLabel", main.transform, "");
        listener.FbBtn = Label("FbBtn", main.transform, "Facebook").gameObject;
        listener.FbBtn.AddComponent<TweenPosition>().to = new Vector3(0f, 120f, 0f);
        listener.TwitterBtn = Label("TwitterBtn", main.transform, "Twitter").gameObject;
        listener.TwitterBtn.AddComponent<TweenPosition>().to = new Vector3(0f, 240f, 0f);

        GameObject modes = Make("ModeSelection", null, false);
        Label("title", modes.transform, "Select a mode");
        GameObject levels = Make("LevelSelection", null, false);
        Label("title", levels.transform, "Select a level");
        GameObject loading = Make("Loading", null, false);
        Label("title", loading.transform, "Loading");

        Make("MenuManager").AddComponent<MenuManager>().menus = new[] { main, modes, levels, loading };
    }
}
