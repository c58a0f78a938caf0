/* 主要GamePlay介面
 * 資訊： 時間、分數。
 * 介面： 遊戲回合結算、暫停介面連結。
 * 動畫： 完美距離、籃框距離，獲得分數動畫表現
 * */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Every field is resolved by a fixed child path in BuildUI, and InitGame resets the layout on each
/// entry, so a result screen from one round never carries into the next.
/// </summary>
public class UI_Main : BaseView {

    /// <summary>
    /// SwitchScore writes GameData.Score here; InitGame parks the label at y 680, and ShowHighScore
    /// slides it down to y 280.
    /// </summary>
    public Text nScore;
    #region UI
    Transform HighScore;
    Text HighScoreText;

    Button Replay;
    Button Pause;

    Transform NewBest;

    Transform GetTextParent;
    #endregion

    #region Text
    Text HighScoreTitle;
    Text NewBestText;

    Text ReplayText;

    /// <summary>
    /// Filled from the children named "0", "1" and "2" under GetScore; ShowGetScore uses index 0
    /// for the Perfect text and index 2 for the "+score" text.
    /// </summary>
    Text[] GetTextArray = new Text[3];
    #endregion

    #region UI 文字表現
    Animation BounceAni;
    Text BounceAniText;
    #endregion

    #region 顏色
    /// <summary>
    /// Set in the Inspector: ShowGetScore fades text 0 to PerfcetColor and text 2 to AddScoreColor,
    /// and InitGame gives the score label ShowScoreColor.
    /// </summary>
    public Color BounceColor;
    public Color PerfcetColor;
    public Color AddScoreColor;
    public Color ShowScoreColor;
    #endregion

    #region Layer
    Canvas GameBack;
    #endregion
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Each path must exist in the prefab, or Find returns null and GetComponent throws; the three
    /// popup texts start fully transparent, so nothing shows until ShowGetScore fades them in.
    /// </summary>
    void BuildUI() {
        nScore = transform.Find("GameBack/Score").GetComponent<Text>();

        // 分數 Text 選取
        GetTextParent = transform.Find("GetScore");
        for (int i = 0; i < GetTextArray.Length; i++) {
            GetTextArray[i] = GetTextParent.Find(i.ToString()).GetComponent<Text>();

            Color color = GetTextArray[i].GetComponent<Text>().color;
            color.a = 0f;
            GetTextArray[i].GetComponent<Text>().color = color;
        }

        HighScore = transform.Find("HighScore");
        HighScoreText = transform.Find("HighScore/Score").GetComponent<Text>();

        NewBest = transform.Find("GameBack/NewBest");

        Replay = transform.Find("Replay").GetComponent<Button>();
        Replay.onClick.AddListener(GotoStart);

        Pause = transform.Find("Pause").GetComponent<Button>();
        Pause.onClick.AddListener(PauseGame);

        HighScoreTitle = transform.Find("HighScore/Title").GetComponent<Text>();
        NewBestText = transform.Find("GameBack/NewBest").GetComponent<Text>();

        ReplayText = transform.Find("Replay/Text").GetComponent<Text>();

        GameBack = transform.Find("GameBack").GetComponent<Canvas>();

        BounceAni = transform.Find("effects_Bounce").GetComponent<Animation>();
        BounceAniText = transform.Find("effects_Bounce/Bounce").GetComponent<Text>();
    }

    /// <summary>
    /// Undoes what the last result screen changed: the score label returns to its play position and
    /// color, the result widgets are hidden, NewBest collapses to scale zero so ShowNewBest can
    /// grow it from nothing, labels follow the current GameData.Language, and GameBack's sort order
    /// drops to -3 until ShowHighScore raises it.
    /// </summary>
    void InitGame() {
        // Set nScore 到中間
        nScore.transform.localPosition = new Vector3(0, 680, 0);

        // Set Color 成分數白色
        nScore.color = ShowScoreColor;

        HighScore.gameObject.SetActive(false);
        Replay.gameObject.SetActive(false);
        BounceAni.gameObject.SetActive(false);

        NewBest.localScale = Vector3.zero;

        // 設定文字顯示和語系
        HighScoreTitle.text = GameData.Language_List[GameData.Language].BESTSCORE;
        NewBestText.text = GameData.Language_List[GameData.Language].NEWBEST;
        ReplayText.text = GameData.Language_List[GameData.Language].RESUME;

        // UI Layer 放到最後(不會被遮住)
        GameBack.sortingOrder = -3;
    }

    /// <summary>
    /// 十六進制轉成 Unity Color 
    /// </summary>
    Color HexToColor(string hex) {
        // Accepts "RRGGBB" or "RRGGBBAA" with an optional "0x" or "#" prefix; for example
        // "#FF8000" gives r 255, g 128, b 0 and alpha 255. Fewer than six digits makes Substring
        // throw, and any length other than eight keeps alpha at 255.
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        if (hex.Length == 8) {

            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// 顯示 Score 　到　HighScore　
    /// </summary>
    public void ShowHighScore() {

        // Sort order 5 draws GameBack above canvases with lower orders while the result is up;
        // InitGame puts it back to -3.
        GameBack.sortingOrder = 5;
        // Scaled from zero to one below, so the panel pops in over 0.2 s while the score label
        // slides from y 680 to 280.
        HighScore.transform.localScale = Vector3.zero;
        HighScore.gameObject.SetActive(true);
        HighScoreText.text = GameData.HighScore + "";

        // 顯示重新開始按鈕
        Replay.gameObject.SetActive(true);

        // 顯示結算UI
        nScore.transform.DOLocalMoveY(280, 0.2f);
        HighScore.transform.DOScale(Vector3.one, 0.2f);
    }

    /// <summary>
    /// Scale 0 to 1 in 0.4 s, hold 1.5 s, back to 0 in 0.4 s, 2.3 s in all; the sound starts at
    /// once, not after the sequence. This relies on InitGame having left the scale at zero.
    /// </summary>
    public void ShowNewBest() {
        Sequence mySequence = DOTween.Sequence();
        Tweener t1 = NewBest.DOScale(Vector3.one, 0.4f);
        Tweener t2 = NewBest.DOScale(Vector3.zero, 0.4f);
        mySequence.Append(t1);
        mySequence.AppendInterval(1.5f);
        mySequence.Append(t2);
        GameSoundManager._Ins.PlaySound("confetti_burst_1");
    }

    /// <summary>
    /// The game is paused and the player's transforms are hidden before UI_Stop is shown, and this
    /// view exits last.
    /// </summary>
    void PauseGame() {
        GameControl._Ins.ShowAdInsice(2);
        GameControl.PauseGame();
        Player._Ins.ShowAllTransform(false);
        UI_Manager._Ins.ShowUI("UI_Stop");

        OnExit();
    }

    /// <summary>
    /// Resets the player before UI_Start appears; the next OnEnter runs InitGame again to restore
    /// the play layout.
    /// </summary>
    void GotoStart() {
        Player._Ins.InitGame();
        UI_Manager._Ins.ShowUI("UI_Start");
        OnExit();
    }

    /// <summary>
    /// 刷新目前分數
    /// </summary>
    public void SwitchScore() {
        nScore.text = GameData.Score.ToString();
    }

    /// <summary>
    /// 顯示獲得分數的動畫
    /// </summary>
    public void ShowGetScore(float NowPosition_x, float Score) {
        // One sequence holds the Perfect and "+score" tweens; the bounce effect plays on its own
        // Animation, outside it.
        Sequence mySequence = DOTween.Sequence();
        // The popup group follows the position linearly: NowPosition_x 2 puts it at x ≈ 385.7, and
        // -1 puts it at x ≈ -192.9.
        float offset_X = 192.85715f * NowPosition_x;
        Vector3 _scorePos = GetTextParent.localPosition;
        _scorePos.x = offset_X;
        GetTextParent.localPosition = _scorePos;

        Transform tr_Text_0 = GetTextArray[0].transform;
        Transform tr_Text_1 = GetTextArray[1].transform;
        Transform tr_Text_2 = GetTextArray[2].transform;

        // 1.9:你大約進入邊緣的位置
        // 跟實際獲得 perfect 需距離 1.7 (可以自己調)
        if (Mathf.Abs(NowPosition_x) >= 1.9f) {
            // At |x| ≥ 1.9, texts 0 and 1 shift 50 units against the sign of x: x 2.1 gives -50
            // and x -2 gives +50. Below that they stay at zero, so x 0 never reaches the division.
            tr_Text_0.localPosition = new Vector3(Mathf.Abs(NowPosition_x) / -NowPosition_x * 50, 0f, 0f);
            tr_Text_1.localPosition = new Vector3(Mathf.Abs(NowPosition_x) / -NowPosition_x * 50, 0f, 0f);
        } else {
            tr_Text_0.localPosition = Vector3.zero;
            tr_Text_1.localPosition = Vector3.zero;
        }
        tr_Text_2.localPosition = Vector3.zero;

        // All three texts drop to alpha 0 before each popup, so every fade starts from invisible.
        Color _cOld3 = PerfcetColor;
        _cOld3.a = 0f;
        GetTextArray[0].GetComponent<Text>().color = _cOld3;
        _cOld3 = BounceColor;
        _cOld3.a = 0f;
        GetTextArray[1].GetComponent<Text>().color = new Color32(254, 233, 1, 0);
        _cOld3 = AddScoreColor;
        _cOld3.a = 0f;
        GetTextArray[2].GetComponent<Text>().color = new Color32(254, 233, 1, 0);

        // 獲得 Perfect
        if (GameData.Perfect > 0) {
            // Streak label: 1 gives the localized word plus "!", 2 to 9 give " x" and the count (3
            // gives " x3"), and 10 or more cap at " x10", or at the fixed "Perfect Max" when
            // GameData.Language is 0.
            if (GameData.Perfect > 1) {
                if (GameData.Perfect < 10) {
                    GetTextArray[0].text = GameData.Language_List[GameData.Language].Perfect + " x" + GameData.Perfect;
                } else {
                    if (GameData.Language == 0)
                        GetTextArray[0].text = "Perfect Max";
                    else
                        GetTextArray[0].text = GameData.Language_List[GameData.Language].Perfect + " x10";
                }
            } else {
                GetTextArray[0].text = GameData.Language_List[GameData.Language].Perfect + "!";
            }
            // Rises to y 80 while fading in over 0.3 s, waits 0.1 s, then fades out over 0.2 s,
            // ending at 0.6 s.
            Tweener t1 = tr_Text_0.DOLocalMove(new Vector3(tr_Text_0.localPosition.x, 80f, 0f), 0.3f);
            Color _c2 = PerfcetColor;
            _c2.a = 0f;
            Tweener t2 = DOTween.To(() => GetTextArray[0].GetComponent<Text>().color, x => GetTextArray[0].GetComponent<Text>().color = x, PerfcetColor, 0.3f);
            Tweener t3 = DOTween.To(() => GetTextArray[0].GetComponent<Text>().color, x => GetTextArray[0].GetComponent<Text>().color = x, _c2, 0.2f);
            mySequence.Append(t1);
            mySequence.Join(t2);
            mySequence.AppendInterval(0.1f);
            mySequence.Append(t3);
        }

        // 反彈到籃板
        if (GameData.Bounce > 0) {
            // InitGame hides the effect, so it is switched on for the first bounce and stays
            // active until the next InitGame.
            if (!BounceAni.gameObject.activeSelf) {
                BounceAni.gameObject.SetActive(true);
            }
            BounceAni.Play("effects_bounce");
            BounceAniText.text = GameData.Language_List[GameData.Language].TrickShots + "!";
        }

        // 獲得分數文字的表現
        Color _cOld2 = AddScoreColor;
        _cOld2.a = 0f;
        // Score is a float, so 3 shows "+3" and 2.5 shows "+2.5".
        GetTextArray[2].text = "+" + Score;
        Tweener t1_2 = tr_Text_2.DOLocalMove(Vector3.up * 50, 0.3f);
        Tweener t2_2 = DOTween.To(() => GetTextArray[2].GetComponent<Text>().color, x => GetTextArray[2].GetComponent<Text>().color = x, AddScoreColor, 0.3f);
        Tweener t3_2 = DOTween.To(() => GetTextArray[2].GetComponent<Text>().color, x => GetTextArray[2].GetComponent<Text>().color = x, _cOld2, 0.2f);
        // Join places these at the start of the last appended tween. With a Perfect that is its
        // fade-out at 0.4 s, so "+score" rises until 0.7 s and has faded out by 1.0 s. Without a
        // Perfect they start at 0 and end at 0.6 s.
        mySequence.Join(t1_2);
        mySequence.Join(t2_2);
        mySequence.AppendInterval(0.1f);
        mySequence.Append(t3_2);
    }

    /// <summary>
    /// InitGame dereferences every field that BuildUI sets, so OnBuild has to run before the first
    /// OnEnter.
    /// </summary>
    public override void OnBuild() {
        BuildUI();
        base.OnBuild();
    }
    /// <summary>
    /// The callback is not forwarded, because base.OnEnter always gets null; InitGame then resets
    /// the layout for a new round.
    /// </summary>
    public override void OnEnter(Callback call) {
        base.OnEnter(null);
        InitGame();

    }
    public override void OnExit() {
        base.OnExit();
    }



    public override void OnPause() {
        base.OnPause();
    }
    public override void OnResume() {
        base.OnResume();
    }


    public override void OnReInit() {
        base.OnReInit();
    }
}
