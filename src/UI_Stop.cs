/*
 * A pause menu that, on entry, labels its title and buttons in the current language and blocks
 * gameplay touch. Main menu and Resume show the player's transforms again and then open UI_Start
 * or UI_Main. Settings may show an ad, marks UI_Stop as the view to return to, and hides the
 * player while settings cover the screen. Every way out goes through OnExit, which restores touch
 * and calls GameControl.PlayGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Stop : BaseView {

    private Button SetupButton;
    private Button StartButton;
    private Button ContinueButton;
    private Text PauseText;
    private Text MainText;
    private Text ResumeText;

    void Start () {
	}
	void Update () {
		
	}
    //打包UI
    void BuildUI()
    {

        // The path must match the child's name exactly as it is spelled in the prefab.
        SetupButton = this.transform.Find("Steup").GetComponent<Button>();
        StartButton = this.transform.Find("Start").GetComponent<Button>();
        ContinueButton = this.transform.Find("Continue").GetComponent<Button>();

        SetupButton.onClick.AddListener(GotoSetup);//跳转设置
        StartButton.onClick.AddListener(GotoStart);//跳转开始游戏界面
        ContinueButton.onClick.AddListener(ContinueGame);//继续游戏



        PauseText = this.transform.Find("Title").GetComponent<Text>();
        MainText = this.transform.Find("Start/Text").GetComponent<Text>();
        ResumeText = this.transform.Find("Continue/Text").GetComponent<Text>();
    }
    void InitGame()
    {
        PauseText.text = GameData.Language_List[GameData.Language].PAUSED;
        MainText.text = GameData.Language_List[GameData.Language].MAINMENU;
        ResumeText.text = GameData.Language_List[GameData.Language].RESUME;
        GameTouch.OpenTouch = false;
    }



    void GotoStart()
    {
        // The player is shown again before leaving, because going to settings hid it.
        Player._Ins.ShowAllTransform(true);
        UI_Manager._Ins.ShowUI("UI_Start",null);//跳转开始游戏
        OnExit();
    }

 

    void GotoSetup()
    {
        GameControl._Ins.ShowAdInsice(1);
        UI_Manager.BeforeUI = "UI_Stop";
        UI_Manager._Ins.ShowUI("UI_Setup", null);//跳转设置界面
        // Hidden here; GotoStart and ContinueGame show it again when the player later leaves this
        // menu.
        Player._Ins.ShowAllTransform(false);
        OnExit();
    }


    void ContinueGame()
    {
        Player._Ins.ShowAllTransform(true);
        UI_Manager._Ins.ShowUI("UI_Main",null);//跳转主界面
        OnExit();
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
    /// <summary>
    /// Every button ends here, so leaving for settings also runs PlayGame and turns touch back on.
    /// </summary>
    public override void OnExit()
    {
        GameTouch.OpenTouch = true;
        GameControl.PlayGame();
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
