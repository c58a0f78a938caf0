/* 復活介面
 * 資訊： 分數
 * 功能： 當 10 秒後沒選 OK，結束遊戲。 按下 OK ，廣告
 * */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Relive : BaseView {
	/// <summary>
	/// Countdown length in seconds; InitGame copies it into DelTime.
	/// </summary>
	public float waitTime=10;	

	#region UI
	GameObject FrontUI;
	GameObject BackUI;
	#endregion

	/// <summary>
	/// 用來判斷10秒計時器
	/// </summary>
	float DelTime;

	Text ButtonText;
	Text NoNowText;
	Image Progress;
	bool IsDelTime=false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown maps what remains to the bar: with waitTime 10, 2.5 s in gives fillAmount
		// 0.75. IsDelTime is cleared before GameOver, so GameOver fires once.
		if (IsDelTime) {
			DelTime-=Time.deltaTime;
			Progress.fillAmount=DelTime/waitTime;
			if (DelTime<0) {
				IsDelTime=false;
				GameOver();
			}
		}
	}

	void BuildUI(){
		FrontUI=transform.Find("Front").gameObject;
        BackUI = transform.Find("Back").gameObject;

        Progress = transform.Find("Front/Countdown/Progress").GetComponent<Image>();
		ButtonText=transform.Find("Front/Continue/Button/Text").GetComponent<Text>();
		NoNowText=transform.Find("Front/NoNow/Button/Text").GetComponent<Text>();

		transform.Find("Front/Continue/Button").GetComponent<Button>().onClick.AddListener(ContinueGame);
		transform.Find("Front/NoNow/Button").GetComponent<Button>().onClick.AddListener(GameOver);
	}

	void InitGame(){
		// Touch stays locked while this view is up; OnExit unlocks it.
		GameTouch.OpenTouch = false;
		DelTime=waitTime;
		Progress.fillAmount=1;
		ButtonText.text=GameData.Language_List[GameData.Language].Continue;
		NoNowText.text=GameData.Language_List[GameData.Language].NoNow;
		IsDelTime=true;

		FrontUI.SetActive(true);
		BackUI.SetActive(false);
	}

	/// <summary>
	/// 遊戲結束
	/// </summary>
	void GameOver(){
		// The ad is shown only at a score of 20 or more; the ball is lost either way.
		if(GameData.Score>=20){
			GameControl._Ins.ShowAdInsice(1);
		}

		Player._Ins.LostTheBall();
		
		OnExit();
	}

	void ContinueGame(){
		// Stopping the countdown first keeps the timer from calling GameOver during the ad; a
		// finished ad revives the ball, and a skipped one ends the game.
		IsDelTime=false;
		GameSDKMsgManager._GameSDK_ADS_Finish= Player._Ins.RePlaceTheBall;
		GameSDKMsgManager._GameSDK_ADS_Skipped= GameOver;
		GameControl._Ins.ShowfuhuoAdInsice();
	}

	IEnumerator ShowBack(){
		FrontUI.SetActive(false);
		BackUI.SetActive(true);
		yield return new WaitForSeconds(10f);
		FrontUI.SetActive(true);
		BackUI.SetActive(false);
	}

	#region ORIGINAL
	public override void OnBuild() {
		BuildUI ();
		base.OnBuild ();
	}
	public override void OnEnter(Callback call) {
		base.OnEnter (null);
		InitGame();
	}
	public override void OnExit() {
		// Clearing both callbacks keeps a later ad result from reaching this view's handlers after
		// it has closed.
		GameSDKMsgManager._GameSDK_ADS_Finish= null;
		GameSDKMsgManager._GameSDK_ADS_Skipped= null;
		GameTouch.OpenTouch = true;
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
