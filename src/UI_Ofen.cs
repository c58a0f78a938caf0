/*
 * Plays a screen-shake animation, toggles an object, and runs a quit dialog driven through
 * GameTouch._InputEscapeEvent. BuildUI points Escape at ShowExit. ShowExit clears that hook, locks
 * touch and shows the localized dialog; one second later AddHandle saves game data and points
 * Escape at QuitGame. HideExit reverses all of this and cancels a pending AddHandle. UI_Manager's
 * Twinkle and ShowXuan call into this view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Ofen : BaseView {
    /// <summary>
    /// 畫面震動動畫
    /// </summary>
    public Animation ShakeWindos;

    /// <summary>
    /// 畫面旋轉
    /// </summary>
    public GameObject Xuan;

    #region OFEN EXIT
    GameObject QuitParent;
    Text Quit_TitleText;
    Text Quit_Text;
    Text QuitOK_Text;
    Text QuitCancel_Text;
    #endregion

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void BuildUI() {
        ShakeWindos = transform.Find("ShakeWindos").GetComponent<Animation>();
        Xuan = transform.Find("Back").gameObject;

        // Starts hidden; only ShowXuan changes it.
        Xuan.SetActive(false);

        QuitParent = transform.Find("Quit").gameObject;
        Quit_TitleText = transform.Find("Quit/Title").GetComponent<Text>();
        Quit_Text = transform.Find("Quit/Text").GetComponent<Text>();
        QuitOK_Text = transform.Find("Quit/OK/Text").GetComponent<Text>();
        QuitCancel_Text = transform.Find("Quit/CANCEL/Text").GetComponent<Text>();
        transform.Find("Quit/OK").GetComponent<Button>().onClick.AddListener(QuitGame);
        transform.Find("Quit/CANCEL").GetComponent<Button>().onClick.AddListener(HideExit);

        QuitParent.SetActive(false);

        GameTouch._InputEscapeEvent = ShowExit;
    }

    /// <summary>
    /// 顯示螢幕震動動畫
    /// </summary>
    public void Twinkle() {
        ShakeWindos.Play("ShakeAni");
    }

    /// <summary>
    /// 顯示旋轉 UI
    /// </summary>
    public void ShowXuan(bool isShow) {
        Xuan.SetActive(isShow);
    }

    /// <summary>
    /// 顯示離開介面(EXIT)
    /// </summary>
    public void ShowExit() {
        // 鎖定「滑動」功能
        GameTouch.OpenTouch = false;
        // Escape has no handler from here until AddHandle runs one second later.
        GameTouch._InputEscapeEvent = null;

        QuitParent.SetActive(true);

        Quit_TitleText.text = GameData.Language_List[GameData.Language].Quit + "?";
        Quit_Text.text = GameData.Language_List[GameData.Language].DO_NOT_LEAVE;
        QuitOK_Text.text = GameData.Language_List[GameData.Language].OK;
        QuitCancel_Text.text = GameData.Language_List[GameData.Language].CANCEL;

        // Invoke finds the method by its name, so this string must match AddHandle.
        Invoke("AddHandle", 1f);
    }

    /// <summary>
    /// 初始化 Exit 介面
    /// </summary>
    void AddHandle() {
        // Game data is written once the dialog has been open a full second, before Escape is
        // switched to QuitGame.
        ConfigLoad.WriteGameData();
        GameTouch._InputEscapeEvent = QuitGame;
    }

    void HideExit() {
        // 開啟「滑動」功能
        GameTouch.OpenTouch = true;

        QuitParent.SetActive(false);
        // If the dialog closes within that second, this cancels AddHandle, so no data is written
        // and Escape keeps ShowExit.
        CancelInvoke();
        GameTouch._InputEscapeEvent = ShowExit;
    }

    void QuitGame() {
        Application.Quit();
    }

    #region ORIGINAL
	public override void OnBuild() {
		BuildUI ();
		base.OnBuild ();
	}
	public override void OnEnter(Callback call) {
		base.OnEnter (null);
	}
	public override void OnExit() {
		base.OnExit ();
	}

	public override void OnPause() {
		base.OnPause ();
	}
	public override void OnResume() {
		base.OnResume ();
	}

	public override void OnReInit() {
		base.OnReInit ();
	}
	#endregion
}
