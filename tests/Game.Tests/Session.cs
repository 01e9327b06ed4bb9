using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player's session: starts the game through host/'s own set-up and types its commands, with the saved
/// data in a folder of its own. Restart starts the game again on the same saved data.
/// </summary>
public sealed class Session
{
    readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    public string Output { get; private set; } = "";

    public Session()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Restart();
    }

    public Session Restart()
    {
        foreach (FieldInfo f in typeof(UserPrefs).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            if (f.FieldType.IsArray) f.SetValue(null, null);
        Output = Capture(Host.Start);
        return this;
    }

    /// <summary>Types the lines and returns what the game printed meanwhile.</summary>
    public string Run(params string[] lines)
    {
        string printed = Capture(() => { foreach (string line in lines) Host.Run(line); });
        Output += printed;
        return printed;
    }

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(console); }
        return writer.ToString();
    }

    /// <summary>
    /// Goes from the main menu to the level selection and chooses the level as its button does
    /// (LevelSelectionMenuListnerNew.OnClick: currentLevel, then the next menu, the loading screen).
    /// </summary>
    public static Session ChooseLevel(int level)
    {
        var game = new Session();
        game.Run("send MainMenu Play", "send MenuManager SwitchNextMenu");
        UserPrefs.currentLevel = level;
        game.Run("send MenuManager SwitchNextMenu");
        return game;
    }

    /// <summary>The chosen level, loaded and handed over to gameplay.</summary>
    public static Session Play(int level)
    {
        Session game = ChooseLevel(level);
        game.Run("frames 250");
        return game;
    }

    public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
