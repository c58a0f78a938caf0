/*  UI 管理處
 *  使用方式： 介面類別 名稱  __Ins
 *  範例：     UI_Manager._Ins.ShowUI("XXX") 
*/

using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach it only after this component has awoken; a second
    /// instance would overwrite it.
    /// </summary>
    public static UI_Manager _Ins;
    /// <summary>
    /// 上一次的介面名稱
    /// </summary>
    public static string BeforeUI;
    /// <summary>
    /// Keyed by prefab name without "(Clone)". Dictionary.Add throws on a name already present, so
    /// running LoadALLUI twice, or having two prefabs with one name, fails.
    /// </summary>
    Dictionary<string, BaseView> UI_Dic = new Dictionary<string, BaseView>();
    void Awake() {
        _Ins = this;
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {



    }

    /// <summary>
    /// 將Resource Folder 裡的 UI 實體化
    /// </summary>
    public void LoadALLUI() {
        // UI 檔名稱
        BaseView[] AllUI = Resources.LoadAll<BaseView>("perfab/UI/");
        for (int i = 0; i < AllUI.Length; i++) {
            BaseView MUI = GameObject.Instantiate<BaseView>(AllUI[i]);
            MUI.transform.parent = transform;
            MUI.transform.localPosition = Vector3.zero;
            MUI.transform.localScale = Vector3.one;
            // Preloaded views start inactive; ShowUI activates one before calling its OnEnter.
            MUI.gameObject.SetActive(false);
            string name = MUI.name;
            name = name.Replace("(Clone)", string.Empty);
            UI_Dic.Add(name, MUI);
        }
    }

    /// <summary>
    /// 判斷是否以實體化，是的話返回物件，否則返回實體化
    /// </summary>
    BaseView ReturnUI(string UIname) {
        // Checks the cache first, then loads lazily. A lazily loaded view is left active and keyed
        // by the requested name. Null comes back when no prefab exists: ShowUI skips it, but the
        // helpers below would throw in GetComponent.
        if (UI_Dic.ContainsKey(UIname)) {
            return UI_Dic[UIname];
        } else {
            BaseView prefab = Resources.Load<BaseView>("Perfab/UI/" + UIname);
            if (prefab != null) {
                BaseView MUI = GameObject.Instantiate<BaseView>(prefab);
                MUI.transform.parent = transform;
                MUI.transform.localPosition = Vector3.zero;
                MUI.transform.localScale = Vector3.one;
                UI_Dic.Add(UIname, MUI);
                return UI_Dic[UIname];
            }
        }
        return null;
    }

    public void ShowUI(string name, Callback call = null) {
        BaseView UI = ReturnUI(name);
        if (UI != null) {
            UI.gameObject.SetActive(true);
            UI.OnEnter(call);
        }
    }

    public void HideUI(string name) {
        // Names that were never loaded are ignored, and nothing is loaded here.
        if (UI_Dic.ContainsKey(name)) {
            UI_Dic[name].OnExit();
        }
    }

    // 開啟介面特定方法
    public void SwitchScore() {
        // Each helper goes through ReturnUI, so it reaches the view even when that view isn't
        // shown, loading it if needed.
        ReturnUI("UI_Main").GetComponent<UI_Main>().SwitchScore();
    }

    public void ShowGetScore(float NowBasket_x, float Score) {
        ReturnUI("UI_Main").GetComponent<UI_Main>().ShowGetScore(NowBasket_x, Score);
    }

    public void ShowHighScore() {
        ReturnUI("UI_Main").GetComponent<UI_Main>().ShowHighScore();
    }

    public void Twinkle() {
        ReturnUI("UI_Ofen").GetComponent<UI_Ofen>().Twinkle();
    }

    public void ShowXuan(bool isShow) {
        ReturnUI("UI_Ofen").GetComponent<UI_Ofen>().ShowXuan(isShow);
    }

    public void ShowNewBest() {
        ReturnUI("UI_Main").GetComponent<UI_Main>().ShowNewBest();
    }

}
