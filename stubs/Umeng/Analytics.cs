/*
 * Stand-in for the Umeng analytics SDK, a service that can't be had here. Each call prints one
 * line that names it and its arguments through the engine stand-in's log, e.g.
 * "[umeng] Event Score_ID_40".
 */
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Debug.Log("[umeng] StartWithAppKeyAndChannelId " + appKey + " " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Debug.Log("[umeng] SetLogEnabled " + value);
        }

        public static void onPause()
        {
            Debug.Log("[umeng] onPause");
        }

        public static void onResume()
        {
            Debug.Log("[umeng] onResume");
        }

        public static void onKillProcess()
        {
            Debug.Log("[umeng] onKillProcess");
        }

        public static void Event(string eventId)
        {
            Debug.Log("[umeng] Event " + eventId);
        }
    }

    public static class GA
    {
        public static void StartLevel(string level)
        {
            Debug.Log("[umeng] StartLevel " + level);
        }
    }
}
