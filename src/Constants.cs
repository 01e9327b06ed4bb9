/// <summary>
/// Game-wide settings: the chosen game mode, the rewarded-video interval and the screen stretch.
/// </summary>
public static class Constants
{
    public enum GAME_MODE
    {
        NORMAL,
        FUN,
        FREE,
        KIDS,
        INVINCIBLE
    }

    /// <summary>
    /// Set by the main menu's mode buttons.
    /// </summary>
    public static GAME_MODE GameMode = GAME_MODE.NORMAL;

    /// <summary>
    /// Minutes between two rewarded videos (GameManager.ShowVideoAdToUser).
    /// </summary>
    public const int TIME_TO_SHOW_AD = 5;

    /// <summary>
    /// Screen width stretch against 4:3, set by ScreenResolutionHandler.
    /// </summary>
    public static float XSCALE = 1f;
}
