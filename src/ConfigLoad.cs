/*
 * Loads the game's configuration from JSON text assets under Resources into GameData's static
 * fields and lists, and persists player settings with PlayerPrefs. InitConfig runs the loaders in
 * a fixed order: basic rates and spacing tables, special items, language strings, then saved
 * settings. The JSON helpers load a TextAsset by path and parse its text with SimpleJson.
 * WriteGameData and ReaderGameData use the same six keys built from ChannelPrefix, so adding a
 * setting means updating both.
 */
using UnityEngine;
using SimpleJson;
using System.Collections.Generic;
using Hotfix;
public class ConfigLoad : MonoBehaviour
{
    /// <summary>
    /// 渠道名字前缀（一般不用改）
    /// </summary>
    static string ChannelPrefix = "Google_DunkShot_";
    public static ConfigLoad _Ins;
    void Awake()
    {
        // The loaders are static and do not need this instance.
        _Ins = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 配置初始化总接口
    /// </summary>
    public static void InitConfig()
    {
        InitBasic();
        InitSpecialItem();
        InitLanguge();
        ReaderGameData();//数据读取
    }
    /// <summary>
    /// 主数据配置
    /// </summary>
    static void InitBasic()
    {
        JsonArray JA = DataManagerDeserializeArray("config/BasicConfig");
        // Each element of the array overwrites AddRate and Perfect_Add_Rate, so with several
        // elements the last one wins. The spacing entries of every element are appended.
        foreach (var temp in JA)
        {
            JsonObject JO = temp as JsonObject;
            GameData.AddRate = JO.GetFloat("Add_Rate");
            GameData.Perfect_Add_Rate = JO.GetFloat("Perfect_Add_Rate");

            // Walks the properties of Spacing_X, taking each value as an object with Score and
            // weight and ignoring the property names. Entries are appended to the existing list,
            // not replacing it.
            foreach (var item in JO.GetJsonObject("Spacing_X"))
            {
                JsonObject j = item.Value as JsonObject;
                Spacing s = new Spacing();
                s.Score = j.GetInt("Score");
                s.weight = j.GetFloat("weight");
                GameData.Spacing_X_List.Add(s);
            }

            foreach (var item in JO.GetJsonObject("Spacing_Y"))
            {
                JsonObject j = item.Value as JsonObject;
                Spacing s = new Spacing();
                s.Score = j.GetInt("Score");
                s.weight = j.GetFloat("weight");
                GameData.Spacing_Y_List.Add(s);
            }
        }
    }
    /// <summary>
    /// 特殊道具设定
    /// </summary>
    static void InitSpecialItem()
    {
        JsonObject JO = DataManagerDeserializeObject("config/Special_Items");
        List<SpecialItem> SpecialItem_List = new List<SpecialItem>();
        // Items come from keys Type1, Type2 and so on. Reading stops at the first missing number,
        // and each item's ID is that number.
        for (int i = 1; JO.ContainsKey("Type" + i); i++)
        {
            JsonObject Type = JO["Type" + i] as JsonObject;
            SpecialItem ST = new SpecialItem();
            ST.ID = i;
            ST.Score = Type.GetInt("Score");
            ST.weight = Type.GetFloat("weight");

            foreach (var item in Type.GetJsonObject("Position_x"))
            {
                JsonObject j = item.Value as JsonObject;
                // Points with weight 0 or less are dropped, so only weighted positions remain.
                if (j.GetFloat("weight") > 0)
                {
                    PointText s = new PointText();
                    s.PointNum = j.GetFloat("Point");
                    s.weight = j.GetFloat("weight");
                    ST.Point_X_List.Add(s);
                }
            }

            foreach (var item in Type.GetJsonObject("Position_y"))
            {
                JsonObject j = item.Value as JsonObject;
                if (j.GetFloat("weight") > 0)
                {
                    PointText s = new PointText();
                    s.PointNum = j.GetFloat("Point");
                    s.weight = j.GetFloat("weight");
                    ST.Point_Y_List.Add(s);
                }
            }
            SpecialItem_List.Add(ST);
        }
        // A new list is assigned, which replaces any earlier items rather than adding to them.
        GameData.SpecialItem_List = SpecialItem_List;
    }
    /// <summary>
    /// 语言配置
    /// </summary>
    static void InitLanguge()
    {
        JsonArray JA = DataManagerDeserializeArray("config/Languge");
        List<LanguageType> Languages_List = new List<LanguageType>();
        foreach (var o in JA)
        {
            // This is a direct cast, so an array element that is not an object throws an
            // InvalidCastException.
            JsonObject JO = (JsonObject)o;
            LanguageType LT = new LanguageType();
            LT.LANGUGE = JO.GetString("LANGUGE");
            LT.PAUSED = JO.GetString("PAUSED");
            LT.MAINMENU = JO.GetString("MAINMENU");
            LT.RESUME = JO.GetString("RESUME");
            LT.SETTINGS = JO.GetString("SETTINGS");
            LT.SOUNDS = JO.GetString("SOUNDS");
            LT.VIBRATION = JO.GetString("VIBRATION");
            LT.ON = JO.GetString("ON");
            LT.OFF = JO.GetString("OFF");
            // The JSON key contains a space, unlike the field name.
            LT.NEWBEST = JO.GetString("NEW BEST");
            LT.BESTSCORE = JO.GetString("BESTSCORE");
            LT.DRAGIT = JO.GetString("DRAGIT");
            LT.TrickShots = JO.GetString("TrickShots");
            LT.Continue = JO.GetString("Continue");
            LT.NoNow = JO.GetString("NoNow");
            LT.Perfect = JO.GetString("Perfect");
            LT.Quit = JO.GetString("Quit");
            LT.CANCEL = JO.GetString("CANCEL");
            // The JSON key is spelled with a backtick and a space, unlike the field name.
            LT.DO_NOT_LEAVE = JO.GetString("DON`T LEAVE");
            LT.OK = JO.GetString("OK");
            Languages_List.Add(LT);
        }
        // Languages keep the order of the file's array.
        GameData.Language_List = Languages_List;
    }
    /// <summary>
    /// 初始化加载配表
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    static JsonObject DataManagerDeserializeObject(string path)
    {
        TextAsset text = Resources.Load<TextAsset>(path);
        if (text == null)
        {
            // A missing asset is reported with its path.
            Debug.LogError("DataError! Path: " + path);
        }
        return SimpleJson.SimpleJson.DeserializeObject<JsonObject>(text.text);
    }
    /// <summary>
    /// 数据读取表初始化
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    static JsonArray DataManagerDeserializeArray(string path)
    {
        TextAsset text = Resources.Load<TextAsset>(path);
        if (text == null)
        {
            Debug.LogError("DataError! Path: " + path);
            // The array loader logs a missing asset and returns null.
            return null;
        }
        return SimpleJson.SimpleJson.DeserializeObject<JsonArray>(text.text);
    }
    /// <summary>
    /// 数据存档
    /// </summary>
    public static void WriteGameData()
    {
        PlayerPrefs.SetInt(ChannelPrefix + "HighScore", GameData.HighScore);
        PlayerPrefs.SetInt(ChannelPrefix + "IsOpenMusic", GameData.IsOpenMusic);
        PlayerPrefs.SetInt(ChannelPrefix + "IsOpenVibrate", GameData.IsOpenVibrate);
        PlayerPrefs.SetInt(ChannelPrefix + "Language", GameData.Language);
        PlayerPrefs.SetInt(ChannelPrefix + "ArtStyle", GameData.GameArtStyle);
        PlayerPrefs.SetInt(ChannelPrefix + "IsNewPlayer", GameData.IsNewPlayer);
        // Save writes to disk immediately instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 数据读取接口
    /// </summary>
    public static void ReaderGameData()
    {
        //判断是否需要初始化
        if (PlayerPrefs.GetString("File") == null || PlayerPrefs.GetString("File") == string.Empty)
        {
            // GetString returns an empty string for an absent key, so an empty "File" marks the
            // first launch. The marker is then set to ChannelPrefix.
            PlayerPrefs.SetString("File", ChannelPrefix);
            // First-launch defaults are high score 0 and 1 for music, vibration, language, art
            // style and the new-player flag. The defaults are written straight back.
            GameData.HighScore = 0;
            GameData.IsOpenMusic = 1;
            GameData.IsOpenVibrate = 1;
            GameData.Language = 1;
            GameData.GameArtStyle = 1;
            GameData.IsNewPlayer = 1;
            //reset user data
            PlayerPrefs.SetInt(ChannelPrefix + "HighScore", GameData.HighScore);
            PlayerPrefs.SetInt(ChannelPrefix + "IsOpenMusic", GameData.IsOpenMusic);
            PlayerPrefs.SetInt(ChannelPrefix + "IsOpenVibrate", GameData.IsOpenVibrate);
            PlayerPrefs.SetInt(ChannelPrefix + "Language", GameData.Language);
            PlayerPrefs.SetInt(ChannelPrefix + "ArtStyle", GameData.GameArtStyle);
            PlayerPrefs.SetInt(ChannelPrefix + "IsNewPlayer", GameData.IsNewPlayer);
        }
        else
        {
            // GetInt returns 0 for any absent key, for example when the marker exists but a
            // setting was never written.
            GameData.HighScore = PlayerPrefs.GetInt(ChannelPrefix + "HighScore");
            GameData.IsOpenMusic = PlayerPrefs.GetInt(ChannelPrefix + "IsOpenMusic");
            GameData.IsOpenVibrate = PlayerPrefs.GetInt(ChannelPrefix + "IsOpenVibrate");
            GameData.Language = PlayerPrefs.GetInt(ChannelPrefix + "Language");
            GameData.GameArtStyle = PlayerPrefs.GetInt(ChannelPrefix + "ArtStyle");
            GameData.IsNewPlayer = PlayerPrefs.GetInt(ChannelPrefix + "IsNewPlayer");

        }

    }
}
