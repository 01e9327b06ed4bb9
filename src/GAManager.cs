/*
 * Forwards design, progression and business events to the GameAnalytics SDK, one wrapper per event
 * kind, adding no checks of its own.
 */
using GameAnalyticsSDK;

/// <summary>
/// Hands the game's analytics events to GameAnalytics.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }

    public void LogProgressionEvent(GAProgressionStatus status, string progression1, string progression2, string progression3, int score)
    {
        GameAnalytics.NewProgressionEvent(status, progression1, progression2, progression3, score);
    }

    /// <summary>
    /// The amount, item type, item id, receipt and signature reach the SDK as given and in the same
    /// order.
    /// </summary>
    public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature)
    {
        GameAnalytics.NewBusinessEvent(amount, itemType, itemId, receipt, signature);
    }
}
