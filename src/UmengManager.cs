/*
 * Keeps one analytics component alive across scene loads. On start it opens an Umeng session for
 * the "App Store" channel with logging off and begins a level named "shotshot". It then forwards
 * pause, resume and quit to the SDK, and reports scores as range-keyed events. Other code reaches
 * it through the static instance, which is set only once Awake has run.
 */
using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour {
    public static UmengManager _Ins;
    public int MaJia_Num;
	/// <summary>
	/// appkey
	/// </summary>
    static string appkey;

	public UmengManager()
	{

	}
    void Awake()
    {
        // Each Awake overwrites the reference, so the most recently woken copy is the one callers
        // reach.
        _Ins = this;
        // Applied through the transform to its GameObject, so the session handling survives scene
        // changes.
        DontDestroyOnLoad(gameObject.transform);
    }
	// Use this for initialization
    void Start()
    {
        Analytics.StartWithAppKeyAndChannelId(appkey, "App Store");
        Analytics.SetLogEnabled(false);
        GA.StartLevel("shotshot");
    }

    void OnApplicationPause(bool isPause) 
    {
        // True means the app is going to the background; each switch maps to exactly one SDK call.
        if (isPause)
            Analytics.onPause();
        else
            Analytics.onResume();
    }
    void OnApplicationQuit()
    {
        Analytics.onKillProcess();
    }
    public void OnEventAllScore(int eventID)
    {
        // This default stands only for values below 1: for example, 0 gives Score_ID_0 and -3
        // gives Score_ID_-3.
        string key = "Score_ID_" + eventID;
        // Rounds down to the nearest step: steps of 1 up to 10, steps of 10 up to 100, then steps
        // of 50, with everything at or above 950 sharing one key. For example, 437 gives
        // Score_ID_400, 57 gives Score_ID_50 and 2000 gives Score_ID_950.
        if (eventID >= 950)
            key = "Score_ID_950";
        else if (eventID >= 900)
            key = "Score_ID_900";
        else if (eventID >= 850)
            key = "Score_ID_850";
        else if (eventID >= 800)
            key = "Score_ID_800";
        else if (eventID >= 750)
            key = "Score_ID_750";
        else if (eventID >= 700)
            key = "Score_ID_700";
        else if (eventID >= 650)
            key = "Score_ID_650";
        else if (eventID >= 600)
            key = "Score_ID_600";
        else if (eventID >= 550)
            key = "Score_ID_550";
        else if (eventID >= 500)
            key = "Score_ID_500";
        else if (eventID >= 450)
            key = "Score_ID_450";
        else if (eventID >= 400)
            key = "Score_ID_400";
        else if (eventID >= 350)
            key = "Score_ID_350";
        else if (eventID >= 300)
            key = "Score_ID_300";
        else if (eventID >= 250)
            key = "Score_ID_250";
        else if (eventID >= 200)
            key = "Score_ID_200";
        else if (eventID >= 150)
            key = "Score_ID_150";
        else if (eventID >= 100)
            key = "Score_ID_100";
        else if (eventID >= 90)
            key = "Score_ID_90";
        else if (eventID >= 80)
            key = "Score_ID_80";
        else if (eventID >= 70)
            key = "Score_ID_70";
        else if (eventID >= 60)
            key = "Score_ID_60";
        else if (eventID >= 50)
            key = "Score_ID_50";
        else if (eventID >= 40)
            key = "Score_ID_40";
        else if (eventID >= 30)
            key = "Score_ID_30";
        else if (eventID >= 20)
            key = "Score_ID_20";
        else if (eventID >= 10)
            key = "Score_ID_10";
        else if (eventID >= 9)
            key = "Score_ID_9";
        else if (eventID >= 8)
            key = "Score_ID_8";
        else if (eventID >= 7)
            key = "Score_ID_7";
        else if (eventID >= 6)
            key = "Score_ID_6";
        else if (eventID >= 5)
            key = "Score_ID_5";
        else if (eventID >= 4)
            key = "Score_ID_4";
        else if (eventID >= 3)
            key = "Score_ID_3";
        else if (eventID >= 2)
            key = "Score_ID_2";
        else if (eventID >= 1)
            key = "Score_ID_1";
        Analytics.Event(key);
    }
}
