using UnityEngine;

/// <summary>
/// The saved settings and progress. Each value lives in PlayerPrefs under its own name (bools as
/// 0/1, arrays as one key per element: name + index). The arrays are read on first use and kept;
/// callers change their elements in place, and Save writes them back and flushes PlayerPrefs.
/// </summary>
public static class UserPrefs
{
    /// <summary>
    /// Episodes 1 to 3 (NewEpisodeUnlocked unlocks episode 3 at most).
    /// </summary>
    private const int Episodes = 3;

    /// <summary>
    /// Levels in an episode: level 24 is the last one (LevelCompleteMenuLocalize).
    /// </summary>
    private const int LevelsPerEpisode = 24;

    /// <summary>
    /// Game modes NORMAL (index 0, always open), FREE and KIDS (1), FUN (2), INVINCIBLE (3).
    /// </summary>
    private const int Modes = 4;

    private static int[] unlockLevels;
    private static int[] stars;
    private static bool[] modesUnlock;
    private static bool[] episodeUnlock;

    public static int currentLevel
    {
        get { return PlayerPrefs.GetInt("currentLevel", 1); }
        set { PlayerPrefs.SetInt("currentLevel", value); }
    }

    public static int currentEpisode
    {
        get { return PlayerPrefs.GetInt("currentEpisode", 1); }
        set { PlayerPrefs.SetInt("currentEpisode", value); }
    }

    public static int totalCoins
    {
        get { return PlayerPrefs.GetInt("totalCoins", 0); }
        set { PlayerPrefs.SetInt("totalCoins", value); }
    }

    public static int totalCash
    {
        get { return PlayerPrefs.GetInt("totalCash", 0); }
        set { PlayerPrefs.SetInt("totalCash", value); }
    }

    public static int coinsCollected
    {
        get { return PlayerPrefs.GetInt("coinsCollected", 0); }
        set { PlayerPrefs.SetInt("coinsCollected", value); }
    }

    /// <summary>
    /// Control scheme: 0 steering wheel, 1 tilt, 2 buttons.
    /// </summary>
    public static int accelerometerFactor
    {
        get { return PlayerPrefs.GetInt("accelerometerFactor", 0); }
        set { PlayerPrefs.SetInt("accelerometerFactor", value); }
    }

    /// <summary>
    /// Graphics level: 0 high, 1 medium, 2 low.
    /// </summary>
    public static int resolution
    {
        get { return PlayerPrefs.GetInt("resolution", 0); }
        set { PlayerPrefs.SetInt("resolution", value); }
    }

    public static int selectedWeapon
    {
        get { return PlayerPrefs.GetInt("selectedWeapon", 0); }
        set { PlayerPrefs.SetInt("selectedWeapon", value); }
    }

    public static int currentVehicle
    {
        get { return PlayerPrefs.GetInt("currentVehicle", 0); }
        set { PlayerPrefs.SetInt("currentVehicle", value); }
    }

    public static int currentFontEpisode
    {
        get { return PlayerPrefs.GetInt("currentFontEpisode", 0); }
        set { PlayerPrefs.SetInt("currentFontEpisode", value); }
    }

    public static int unlockedEpisodeNumber
    {
        get { return PlayerPrefs.GetInt("unlockedEpisodeNumber", 1); }
        set { PlayerPrefs.SetInt("unlockedEpisodeNumber", value); }
    }

    /// <summary>
    /// Starts at 1, so the rate-us question (every third completion) does not replace the first
    /// level-complete pop-up.
    /// </summary>
    public static int currentLevelForRateUs
    {
        get { return PlayerPrefs.GetInt("currentLevelForRateUs", 1); }
        set { PlayerPrefs.SetInt("currentLevelForRateUs", value); }
    }

    public static int mistakes
    {
        get { return PlayerPrefs.GetInt("mistakes", 0); }
        set { PlayerPrefs.SetInt("mistakes", value); }
    }

    /// <summary>
    /// The settings slider value, 0 to 1; it starts in the middle.
    /// </summary>
    public static float SwipeSensitivity
    {
        get { return PlayerPrefs.GetFloat("SwipeSensitivity", 0.5f); }
        set { PlayerPrefs.SetFloat("SwipeSensitivity", value); }
    }

    /// <summary>
    /// DateTime.ToBinary of the last finished rewarded video, as text; "0" is long ago.
    /// </summary>
    public static string adLastTime
    {
        get { return PlayerPrefs.GetString("adLastTime", "0"); }
        set { PlayerPrefs.SetString("adLastTime", value); }
    }

    public static bool isSound
    {
        get { return GetBool("isSound", true); }
        set { SetBool("isSound", value); }
    }

    public static bool isAudioDisabled
    {
        get { return GetBool("isAudioDisabled", false); }
        set { SetBool("isAudioDisabled", value); }
    }

    public static bool isMusic
    {
        get { return GetBool("isMusic", true); }
        set { SetBool("isMusic", value); }
    }

    public static bool isIgnoreAds
    {
        get { return GetBool("isIgnoreAds", false); }
        set { SetBool("isIgnoreAds", value); }
    }

    public static bool isAllUnlocked
    {
        get { return GetBool("isAllUnlocked", false); }
        set { SetBool("isAllUnlocked", value); }
    }

    public static bool isAmazonBuild
    {
        get { return GetBool("isAmazonBuild", false); }
        set { SetBool("isAmazonBuild", value); }
    }

    public static bool isAppFirstLaunch
    {
        get { return GetBool("isAppFirstLaunch", true); }
        set { SetBool("isAppFirstLaunch", value); }
    }

    public static bool isCoinsPurchsed
    {
        get { return GetBool("isCoinsPurchsed", false); }
        set { SetBool("isCoinsPurchsed", value); }
    }

    public static bool isRatesUS
    {
        get { return GetBool("isRatesUS", false); }
        set { SetBool("isRatesUS", value); }
    }

    public static bool RateUsNeverClicked
    {
        get { return GetBool("RateUsNeverClicked", false); }
        set { SetBool("RateUsNeverClicked", value); }
    }

    public static bool isCutSceneShown
    {
        get { return GetBool("isCutSceneShown", false); }
        set { SetBool("isCutSceneShown", value); }
    }

    public static bool islevelStart
    {
        get { return GetBool("islevelStart", false); }
        set { SetBool("islevelStart", value); }
    }

    public static bool ShowCategory
    {
        get { return GetBool("ShowCategory", false); }
        set { SetBool("ShowCategory", value); }
    }

    public static bool isloading
    {
        get { return GetBool("isloading", false); }
        set { SetBool("isloading", value); }
    }

    public static bool levelcompleteTD
    {
        get { return GetBool("levelcompleteTD", false); }
        set { SetBool("levelcompleteTD", value); }
    }

    public static bool isNewEpisodeUnlocked
    {
        get { return GetBool("isNewEpisodeUnlocked", false); }
        set { SetBool("isNewEpisodeUnlocked", value); }
    }

    /// <summary>
    /// Per episode (index currentEpisode - 1): the highest unlocked level. Level 1 of each episode
    /// is open; whether the episode itself is open is episodeUnlockArray.
    /// </summary>
    public static int[] unlockLevelsArrays
    {
        get
        {
            if (unlockLevels == null)
            {
                unlockLevels = LoadInts("unlockLevelsArrays", Episodes, 1);
            }
            return unlockLevels;
        }
    }

    /// <summary>
    /// Per level (index level - 1): the stars won, 0 to 3.
    /// </summary>
    public static int[] starsAgainstLevel
    {
        get
        {
            if (stars == null)
            {
                stars = LoadInts("starsAgainstLevel", LevelsPerEpisode, 0);
            }
            return stars;
        }
    }

    /// <summary>
    /// Per game mode: only NORMAL (index 0) is open at first.
    /// </summary>
    public static bool[] modesUnlockArray
    {
        get
        {
            if (modesUnlock == null)
            {
                modesUnlock = LoadBools("modesUnlockArray", Modes);
            }
            return modesUnlock;
        }
    }

    /// <summary>
    /// Per episode: only episode 1 is open at first.
    /// </summary>
    public static bool[] episodeUnlockArray
    {
        get
        {
            if (episodeUnlock == null)
            {
                episodeUnlock = LoadBools("episodeUnlockArray", Episodes);
            }
            return episodeUnlock;
        }
    }

    /// <summary>
    /// Writes the arrays back (the other values are written when set) and saves PlayerPrefs.
    /// </summary>
    public static void Save()
    {
        SaveInts("unlockLevelsArrays", unlockLevelsArrays);
        SaveInts("starsAgainstLevel", starsAgainstLevel);
        SaveBools("modesUnlockArray", modesUnlockArray);
        SaveBools("episodeUnlockArray", episodeUnlockArray);
        PlayerPrefs.Save();
    }

    private static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    private static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    private static int[] LoadInts(string key, int length, int defaultValue)
    {
        int[] values = new int[length];
        for (int i = 0; i < length; i++)
        {
            values[i] = PlayerPrefs.GetInt(key + i, defaultValue);
        }
        return values;
    }

    /// <summary>
    /// Element 0 defaults to true, the others to false.
    /// </summary>
    private static bool[] LoadBools(string key, int length)
    {
        bool[] values = new bool[length];
        for (int i = 0; i < length; i++)
        {
            values[i] = GetBool(key + i, i == 0);
        }
        return values;
    }

    private static void SaveInts(string key, int[] values)
    {
        for (int i = 0; i < values.Length; i++)
        {
            PlayerPrefs.SetInt(key + i, values[i]);
        }
    }

    private static void SaveBools(string key, bool[] values)
    {
        for (int i = 0; i < values.Length; i++)
        {
            SetBool(key + i, values[i]);
        }
    }
}
