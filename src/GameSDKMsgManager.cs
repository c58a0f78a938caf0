/*
 * Bridges the game to the Android activity: static calls reach the current UnityPlayer activity
 * through JNI to show an ad or exit, and AdReward runs the matching one-shot callback for status
 * "0" (skipped) or "1" (finished). Keys 1 and 2 call AdReward directly. Callers set
 * _GameSDK_ADS_Finish or _GameSDK_ADS_Skipped before requesting an ad.
 */
using UnityEngine;
using System;

public class GameSDKMsgManager : MonoBehaviour
{
    /// <summary>
    /// Each callback is cleared right after it runs, so it must be set again for every ad.
    /// </summary>
    static public nRewardActionDelegate _GameSDK_ADS_Finish;
    static public nRewardActionDelegate _GameSDK_ADS_Skipped;


    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            AdReward("0");
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            AdReward("1");
        }
    }

    static void RequFunc(string Funcname, params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(Funcname, args);
    }

    /// <summary>
    /// Same activity lookup as the void overload, but returns the Java method's result converted to
    /// T.
    /// </summary>
    static public T RequFunc<T>(string Funcname, params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<T>(Funcname, args);
    }

    /// <summary>
    /// 请求CPM广告逻辑
    /// </summary>
    static public void callToShowAd(int ADType_id)
    {
        RequFunc("callToShowAd", ADType_id);
    }

    public void AdReward(string Status)
    {
        if (Status == "0")
        {
            if (_GameSDK_ADS_Skipped != null)
            {
                _GameSDK_ADS_Skipped();
                _GameSDK_ADS_Skipped = null;
            }
        }
        if (Status == "1")
        {
            if (_GameSDK_ADS_Finish != null)
            {
                _GameSDK_ADS_Finish();
                _GameSDK_ADS_Finish = null;
            }
        }
    }

    public void isRestData(string msg)
    {
        if (msg.Equals("1"))
        {
            
        }
    }

    static public void ExitGame()
    {
        Debug.Log("EXIT");
        RequFunc("exit", "0");
    }
    public delegate void nRewardActionDelegate();
}
