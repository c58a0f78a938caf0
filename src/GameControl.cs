/*
 * Sequences start-up, pauses and resumes play through Time.timeScale, and gates ad requests.
 * StartGame restores the time scale, loads config, preloads UI, initializes Player, shows the
 * start screens and then asks for an ad. Focus changes either request more ads or, on the second
 * loss of focus, mark the player as no longer new and save.
 */
using UnityEngine;
using System.Collections;
using Hotfix;
/// <summary>
/// 游戏控制类
/// </summary>
public class GameControl : MonoBehaviour {
    /// <summary>
    /// 释放Logo组件
    /// </summary>
    public GameObject LogoPic;
    public static GameControl _Ins;
    void Awake()
    {
        _Ins = this;
    }

    int BackNum = 0;
    //// Use this for initialization
    void Start () {

        StartCoroutine(StartGame());
    }
    IEnumerator StartGame()
    {
        
        LogoPic.SetActive(false);
        
        // Runs first because WaitForSeconds counts scaled time and would never finish with
        // timeScale at 0.
        PlayGame();
        //加载配置
        ConfigLoad.InitConfig();
        yield return new WaitForSeconds(0.1f);

        yield return new WaitForSeconds(1);
        //UI 预加载 
        UI_Manager._Ins.LoadALLUI();
        yield return new WaitForSeconds(0.1f);
        //进入游戏开始状态

        PlayGame();
        yield return new WaitForSeconds(0.1f);
        // Player starts only after config and UI loading.
        Player._Ins.InitGame();
        //关闭特效背景
        yield return new WaitForSeconds(0.1f);
        
        LogoPic.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        //开启开始界面
        UI_Manager._Ins.ShowUI("UI_Start");
        yield return new WaitForSeconds(0.1f);

        UI_Manager._Ins.ShowUI("UI_Ofen");
        yield return new WaitForSeconds(0.1f);
        //播放插屏广告
        ShowAdInsice(0);
        Debug.Log("@@@__" + GameData.IsNewPlayer);
    }
    /// <summary>
    /// 暂停游戏
    /// </summary>
    public static void PauseGame()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public static void PlayGame()
    {
        Time.timeScale = 1;
    }

   
    /// <summary>
    /// 手机在前后台切换时调用
    /// </summary>
    /// <param name="focusStatus">当focusStatus=true表示手机在前台，当focusStatus=false表示手机切换到后台</param>
    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            Debug.LogError("@@@__游戏在前台了");

            //播放插屏广告
            ShowAdInsice(0);

            // Random.Range with ints excludes 10, so the values 0–9 split evenly: 0–4 request ad 1
            // and 5–9 request ad 2.
            int ShowNum = Random.Range(0,10);
            //播放视频广告或者Offer墙广告
            if (ShowNum < 5)
            {
                ShowAdInsice(1);
                
            }
            else
            {
                ShowAdInsice(2);
            }
        }
        else
        {
            //记录游戏退出次数
            Debug.LogError("@@@__游戏后台了");
            // Counts losses of focus. Only the second one clears the new-player flag and saves,
            // and later ones change nothing.
            BackNum++;
            //如果退出两次
            if (BackNum == 2)
            {
                GameData.IsNewPlayer = 0;
                ConfigLoad.WriteGameData();
            }
        }
    }
    /// <summary>
    /// 插屏广告
    /// </summary>
    public void ShowAdInsice(int AD_Status)
    {
        // New players get no ads from this method, while ShowfuhuoAdInsice has no such check.
        if (GameData.IsNewPlayer == 1)
        {
            return;
        }
        GameSDKMsgManager.callToShowAd(AD_Status);
    }
    /// <summary>
    /// 复活广告
    /// </summary>
    public void ShowfuhuoAdInsice()
    {
        GameSDKMsgManager.callToShowAd(2);
    }
}
