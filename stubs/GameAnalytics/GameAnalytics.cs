// Stand-in for the GameAnalytics SDK: each event prints one line to standard output.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Start,
        Complete,
        Fail
    }

    /// <summary>
    /// Only logs events, unlike the GameAnalytics SDK, which sends them to its servers.
    /// </summary>
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("GameAnalytics design event: " + eventName);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression1, string progression2, string progression3, int score)
        {
            Debug.Log("GameAnalytics progression event: " + status + ":" + progression1 + ":" + progression2 + ":" + progression3 + " score " + score);
        }

        public static void NewBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature)
        {
            Debug.Log("GameAnalytics business event: " + itemType + ":" + itemId + " amount " + amount);
        }
    }
}
