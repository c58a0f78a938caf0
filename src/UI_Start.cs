/*
 * A title screen that, on each entry, resets the player, picks the logo sprite for the current
 * language and sets the drag prompt. Pressing on the view opens UI_Main. The settings button may
 * show an ad, records UI_Start as the view to return to, and then opens UI_Setup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_Start : BaseView,IPointerDownHandler
{

    private Image LogoImage;
    private Button Setup;
    private Text DRAGIT_Text;

    [SerializeField]
    private List<Sprite> LogoSpriteList = new List<Sprite>();
    void Start()
    {
    }
    void Update()
    {

    }
    //打包UI
    void BuildUI()
    {
      

        Setup = this.transform.Find("Setup").GetComponent<Button>();
        LogoImage = this.transform.Find("Logo/Image").GetComponent<Image>();
        DRAGIT_Text = this.transform.Find("effects_drag_UI/DRAGIT").GetComponent<Text>();

        Setup.onClick.AddListener(GotoSetup);//点击设置按钮

    }
    void InitGame()
    {
        Player._Ins.InitGame();
        LogoImage.sprite = LogoSpriteList[GameData.Language];
        // Resizes the image to the chosen sprite's own pixel size, since the logos can differ in
        // size.
        LogoImage.SetNativeSize();

        DRAGIT_Text.text = GameData.Language_List[GameData.Language].DRAGIT+"!";
    }


    void GotoSetup()
    {
        GameControl._Ins.ShowAdInsice(1);
        // UI_Setup's Play button reads this to come back here.
        UI_Manager.BeforeUI = "UI_Start";
        //跳到Setup界面
        UI_Manager._Ins.ShowUI("UI_Setup", null);
        OnExit();
    }




    public void GotoStart()
    {
        //跳到主界面
        UI_Manager._Ins.ShowUI("UI_Main", null);
        OnExit();
    }
    /// <summary>
    /// A pointer press on this view's raycast targets starts play straight away.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {

        GotoStart();
    }


    public override void OnBuild()
    {
        BuildUI();
        base.OnBuild();
    }
    public override void OnEnter(Callback call)
    {
        base.OnEnter(null);
        InitGame();
    }
    public override void OnExit()
    {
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
