/*
 * Holds the game's shared state as static fields that other classes read and write directly. These
 * cover touch input, streak and bounce counters, scores, saved settings, score rates, and the
 * config lists ConfigLoad fills. The small classes below carry the parsed config rows.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameData : MonoBehaviour {

    public static float TouchAngle;//触碰屏幕滑动的角度
    public static Vector3 TouchVector;//触碰屏幕滑动的投射方向；
    /// <summary>
    /// BasketNet compares this drag strength with minPower to decide whether to shoot and with 0.5
    /// and 0.8 to pick a release sound, then zeroes it after each shot.
    /// </summary>
    public static float TouchPower;//触碰屏幕滑动的距离；


    public static int Language;//记录语言
    /// <summary>
    /// Incremented on a basket's first shot, wrapped to 0 after 10, and reset to 0 when the ball
    /// hits the rim.
    /// </summary>
    public static int Perfect;//连击（最完美）次数
    /// <summary>
    /// Ball caps it at 10, and BasketNet resets it to 0 on each shot.
    /// </summary>
    public static int Bounce;//空气中墙壁反弹次数
    public static int Score;//当前分
    public static int HighScore;//最高分
    public static int IsOpenMusic = 1;//音乐开关
    public static int IsOpenVibrate = 1;//震动开关
    public static int GameArtStyle = 1;//记录游戏风格
    public static int IsNewPlayer = 1;//记录是否为新玩家 1为新玩家 非1为老玩家
    /// <summary>
    /// 积分计算中避开障碍概率和分数
    /// </summary>
    public static float SpecialRate;
    public static float AddRate;//得分增长系数
    public static float Perfect_Add_Rate;//空中穿过额外加分
    /// <summary>
    /// Ball sets it to 0 on each shot and to 1 when the ball enters a HighBasket trigger.
    /// </summary>
    public static int HighBasket;
    /// <summary>
    /// 特殊道具
    /// </summary>
    public static List<SpecialItem> SpecialItem_List = new List<SpecialItem>();
    /// <summary>
    /// 语言设定
    /// </summary>
    public static List<LanguageType> Language_List = new List<LanguageType>();
    /// <summary>
    /// 分数反馈配置
    /// </summary>
    public static List<Spacing> Spacing_X_List = new List<Spacing>();
    /// <summary>
    /// 分数反馈配置
    /// </summary>
    public static List<Spacing> Spacing_Y_List = new List<Spacing>();
}
/// <summary>
/// 空间分数表设定
/// </summary>
public class Spacing
{
    public int ID;
    public int Score;
    public float weight;
}
/// <summary>
/// 特殊道具设定
/// </summary>
public class SpecialItem
{
    public int ID;
    public int Score;
    public float weight;
    /// <summary>
    /// 避开砖块概率
    /// </summary>
    public List<PointText> Point_X_List = new List<PointText>();
    public List<PointText> Point_Y_List = new List<PointText>();
}
public class PointText
{
    /// <summary>
    /// Read from the JSON "Point" key. ConfigLoad keeps only entries with positive weight.
    /// </summary>
    public float PointNum;
    public float weight;
}
public class LanguageType
{
    public string LANGUGE;
    public string PAUSED;
    public string MAINMENU;
    public string RESUME;
    public string SETTINGS;
    public string SOUNDS;
    public string VIBRATION;
    public string ON;
    public string OFF;
    public string NEWBEST;
    public string BESTSCORE;
    public string DRAGIT;
    public string TrickShots;
    public string Continue;
    public string NoNow;
    public string Perfect;
    public string Quit;
    public string DO_NOT_LEAVE;
    public string OK;
    public string CANCEL;
}
