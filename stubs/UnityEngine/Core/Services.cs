// Stand-in for Unity's Time, Debug, Application, PlayerPrefs, Resources and SceneManager: frame time,
// console lines, scene loading, saved preferences kept in a file, and the views under src/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get { return Engine.FrameLength; } }
        /// <summary>
        /// Returns the raw frame time with no smoothing, unlike Unity, which smooths it over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        /// <summary>
        /// Follows unscaledTime, which only changes between frames, unlike Unity, where this reads
        /// a clock that keeps running within a frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - Engine.LevelLoadTime; } }
        public static float fixedTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Console.WriteLine(exception); }
        /// <summary>
        /// The Draw methods do nothing, where Unity draws the lines in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "gangster-game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static int loadedLevel { get { return Engine.SceneIndex; } }
        public static string loadedLevelName { get { return Engine.SceneName; } }
        public static int targetFrameRate = -1;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        /// <summary>The bundle id of the player settings, which are not in the repo: Unity's default form.</summary>
        public static string identifier { get { return "com.DefaultCompany.GangsterGame"; } }
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
        public static void LoadLevel(int index) { Engine.LoadScene(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadScene(index); }
        /// <summary>
        /// Writes the address to the console instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }
        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); }

        /// <summary>Forgets the values read, so the next use reads the file again (a new start).</summary>
        public static void Reload() { values = null; }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            // Any stored number is accepted and cut to an int, so a key written with SetFloat
            // reads back here, unlike Unity, where GetInt on a float key gives the default.
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? (int)v.GetDouble() : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? (float)v.GetDouble() : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        /// <summary>The folder that holds the views (src/Resources copied beside the program).</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out GameObject cached) && cached) return cached;
            string file = Path.Combine(Root, path + ".prefab");
            if (!File.Exists(file)) return null;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                GameObject template = Engine.BuildTemplate(Path.GetFileName(path), doc.RootElement);
                loaded[path] = template;
                return template;
            }
        }
        /// <summary>
        /// The type is ignored and the prefab template is returned whatever is asked, unlike Unity,
        /// which looks for an asset of that type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { doneFrame = Time.frameCount + 1 }; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName, buildIndex = Engine.SceneIndex }; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
        /// <summary>
        /// The mode is ignored, so Additive loads like Single here.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.LoadScene(sceneBuildIndex); }
    }
}
