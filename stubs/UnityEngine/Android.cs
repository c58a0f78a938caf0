/*
 * Stand-in for Unity's bridge to Java on Android. The game's Android activity, with its ad SDK,
 * can't be had: the class "com.unity3d.player.UnityPlayer" hands out a stand-in activity
 * ("currentActivity") that prints each call it gets, e.g. "[android] callToShowAd(2)", and answers
 * nothing by itself. The ad's answer comes as the keys 1 and 2 that GameSDKMsgManager reads.
 */
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("[android] " + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject("UnityPlayerActivity");
            }
            throw new InvalidOperationException("No Java field " + className + "." + fieldName + " here");
        }
    }
}
