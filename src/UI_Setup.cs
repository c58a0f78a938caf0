/*
 * A settings view that finds its child widgets once when it is built, then redraws the sound and
 * vibration switches and every label from GameData each time it is entered. Tapping a switch flips
 * its GameData flag, swaps the sprite and label, and slides the knob with a 0.2-second DOTween
 * move. Picking a language sets GameData.Language and reruns InitGame, which relabels everything
 * and brings back the main panel. Play returns to UI_Manager.BeforeUI, so whoever opens this view
 * must set it first; touch input stays blocked until OnExit.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Setup : BaseView
{


    //Textures
    public Sprite OpenSprite;
    public Sprite CloseSprite;

    //Text
    private Text OpenMusicText;
    private Text OpenVibrateText;
    private Text LogoText;
    private Text MusicTitle;
    private Text VibrateTitle;
    private Text LanguageText;
    //Image
    private Image OpenMusic_BG;
    private Image OpenVibrate_BG;
    //Transform
    private Transform MusicButton;
    private Transform VibrateButton;
    private GameObject CommonButton;
    private GameObject LangugeButton;
    private Button SwitchLanguge;
    /// <summary>
    /// Knob x offset: the knob sits at +ButtonPosition when on and at -ButtonPosition when off, so
    /// a value of 40 gives x=40 and x=-40.
    /// </summary>
    public float ButtonPosition;
    /// <summary>
    /// The ON/OFF label is mirrored against the knob: it sits at -OpenTextPosition when on and at
    /// +OpenTextPosition when off.
    /// </summary>
    public float OpenTextPosition;

    void Start()
    {

    }
    void Update()
    {

    }
    //打包UI
    void BuildUI()
    {
        //Transform Tranfrom
        MusicButton = this.transform.Find("CommonButton/Music/BG/Button");
        // Every path passed to Find must exist in the prefab, because a null result makes the
        // GetComponent call after it throw.
        VibrateButton = this.transform.Find("CommonButton/Vibrate/BG/Button");
        //Text Text
        OpenMusicText = transform.Find("CommonButton/Music/BG/Open").GetComponent<Text>();
        OpenVibrateText = transform.Find("CommonButton/Vibrate/BG/Open").GetComponent<Text>();
        //Image Image
        OpenMusic_BG = transform.Find("CommonButton/Music/BG").GetComponent<Image>();
        OpenVibrate_BG = transform.Find("CommonButton/Vibrate/BG").GetComponent<Image>();


        // These two panels are swapped: ShowLangugeMain shows the language list, and InitGame
        // shows the main buttons again.
        CommonButton = transform.Find("CommonButton").gameObject;
        LangugeButton = transform.Find("LangugeMain").gameObject;


        SwitchLanguge = transform.Find("CommonButton/Languge").GetComponent<Button>();
        //********Button***************************************************************************
        transform.Find("Play").GetComponent<Button>().onClick.AddListener(BackUI);//返回游戏界面
        transform.Find("CommonButton/Music/BG").GetComponent<Button>().onClick.AddListener(OpenMusic);//打开音乐开关
        transform.Find("CommonButton/Vibrate/BG").GetComponent<Button>().onClick.AddListener(OpenVibrate);//打开震动的开关
        SwitchLanguge.onClick.AddListener(ShowLangugeMain);//打开切换语言
        transform.Find("LangugeMain/Languge0").GetComponent<Button>().onClick.AddListener(SwitchLanguge0);//切换英文
        transform.Find("LangugeMain/Languge1").GetComponent<Button>().onClick.AddListener(SwitchLanguge1);//切换中文

        //get Text
        LogoText = transform.Find("Logo/Text").GetComponent<Text>();
        MusicTitle = transform.Find("CommonButton/Music/Title").GetComponent<Text>();
        VibrateTitle = transform.Find("CommonButton/Vibrate/Title").GetComponent<Text>();
        LanguageText = transform.Find("CommonButton/Languge/Text").GetComponent<Text>();

       
    }

    /// <summary>
    /// Places the switches at once, with no tween, to match the stored flags, and takes every
    /// string from Language_List[GameData.Language]. That index must therefore be valid.
    /// </summary>
    void InitGame()
    {
       
        //初始化按钮，根据配置文件的信息显示对应的按钮
        if (GameData.IsOpenMusic> 0)
        {
            
            OpenMusicText.text = GameData.Language_List[GameData.Language].ON;
            OpenMusicText.transform.localPosition = new Vector3(-OpenTextPosition, 0, 0);
            OpenMusic_BG.sprite = OpenSprite;
            MusicButton.transform.localPosition = new Vector3(ButtonPosition, 0, 0);

        }
        else
        {
            
            OpenMusicText.text = GameData.Language_List[GameData.Language].OFF;
            OpenMusicText.transform.localPosition = new Vector3(OpenTextPosition, 0, 0);
            OpenMusic_BG.sprite = CloseSprite;
            MusicButton.transform.localPosition = new Vector3(-ButtonPosition, 0, 0);

        }
        if (GameData.IsOpenVibrate > 0)
        {
            
            OpenVibrateText.text = GameData.Language_List[GameData.Language].ON;
            OpenVibrateText.transform.localPosition = new Vector3(-OpenTextPosition, 0, 0);
            OpenVibrate_BG.sprite = OpenSprite;
            VibrateButton.transform.localPosition = new Vector3(ButtonPosition, 0, 0);

        }
        else
        {
            
            OpenVibrateText.text = GameData.Language_List[GameData.Language].OFF;
            OpenVibrateText.transform.localPosition = new Vector3(OpenTextPosition, 0, 0);
            OpenVibrate_BG.sprite = CloseSprite;
            VibrateButton.transform.localPosition = new Vector3(-ButtonPosition, 0, 0);

        }

        // Labels are refreshed here so that picking a language relabels the screen straight away.
        LogoText.text = GameData.Language_List[GameData.Language].SETTINGS;
        MusicTitle.text = GameData.Language_List[GameData.Language].SOUNDS;
        VibrateTitle.text = GameData.Language_List[GameData.Language].VIBRATION;
        LanguageText.text = GameData.Language_List[GameData.Language].LANGUGE;

        CommonButton.SetActive(true);
        LangugeButton.SetActive(false);

        // Blocks gameplay touch while settings are open; OnExit turns it back on.
        GameTouch.OpenTouch = false;
    }



    void BackUI()
    {
        
        // UI_Start and UI_Stop set BeforeUI to their own names before opening this view, so Play
        // goes back to whichever of them opened it.
        UI_Manager._Ins.ShowUI(UI_Manager.BeforeUI, null);
        OnExit();
    }


    void OpenMusic()
    {
       
        // The label jumps into place but the knob tweens, and the flag is always written back as
        // exactly 0 or 1.
        if (GameData.IsOpenMusic > 0)
        {
            OpenMusicText.text = GameData.Language_List[GameData.Language].OFF;
            OpenMusicText.transform.localPosition = new Vector3(OpenTextPosition, 0, 0);
            OpenMusic_BG.sprite = CloseSprite;
            MusicButton.transform.DOLocalMove(new Vector3(-ButtonPosition, 0, 0), 0.2f);
            GameData.IsOpenMusic = 0;
        }
        else
        {
            
            OpenMusicText.text = GameData.Language_List[GameData.Language].ON;
            OpenMusicText.transform.localPosition = new Vector3(-OpenTextPosition, 0, 0);
            OpenMusic_BG.sprite = OpenSprite;
            MusicButton.transform.DOLocalMove(new Vector3(ButtonPosition, 0, 0), 0.2f);
            GameData.IsOpenMusic = 1;
        }
        // Saves the new flag right after it changes.
        ConfigLoad.WriteGameData();
    }

    void OpenVibrate()
    {
       
        // Uses the same layout rules as the music switch, applied to IsOpenVibrate.
        if (GameData.IsOpenVibrate > 0)
        {
            
            OpenVibrateText.text = GameData.Language_List[GameData.Language].OFF;
            OpenVibrateText.transform.localPosition = new Vector3(OpenTextPosition, 0, 0);
            OpenVibrate_BG.sprite = CloseSprite;
            VibrateButton.transform.DOLocalMove(new Vector3(-ButtonPosition, 0, 0), 0.2f);
            GameData.IsOpenVibrate = 0;
        }
        else
        {
          
            OpenVibrateText.text = GameData.Language_List[GameData.Language].ON;
            OpenVibrateText.transform.localPosition = new Vector3(-OpenTextPosition, 0, 0);
            OpenVibrate_BG.sprite = OpenSprite;
            VibrateButton.transform.DOLocalMove(new Vector3(ButtonPosition, 0, 0), 0.2f);
            GameData.IsOpenVibrate = 1;
        }
        ConfigLoad.WriteGameData();
    }

    void SwitchLanguge0()
    {

        GameData.Language = 0;
        // Redraws everything in the chosen language and closes the language panel; the write comes
        // after so the new language is the one saved.
        InitGame();
        ConfigLoad.WriteGameData();
    }
    void SwitchLanguge1()
    {
        GameData.Language = 1;
       
        InitGame();
        ConfigLoad.WriteGameData();
    }

    void ShowLangugeMain()
    {
        CommonButton.SetActive(false);
        LangugeButton.SetActive(true);
    }
    public override void OnBuild()
    {
        // Caches widgets and wires listeners when the view is built.
        BuildUI();
        base.OnBuild();
    }
    public override void OnEnter(Callback call)
    {
        base.OnEnter(null);
        // Runs on every entry, so the switches reflect GameData even if it changed while this view
        // was away.
        InitGame();
    }
    public override void OnExit()
    {
        // Resumes the game and restores touch when this view closes; BackUI has already shown the
        // previous view by then.
        GameControl.PlayGame();
        GameTouch.OpenTouch = true;
        base.OnExit();
    }
    public override void OnPause()
    {
        base.OnPause();
    }
    public override void OnResume()
    {
        base.OnResume();
    }
    public override void OnReInit()
    {
        base.OnReInit();
    }
}
