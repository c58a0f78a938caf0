/*
 * Holds scene-wide references to renderers, images, buttons and basket objects for skinning. It
 * exposes them through the static _Ins set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class TextureManager : MonoBehaviour
{
    public static TextureManager _Ins;
    //剪纸背景
    public SpriteRenderer BG;
    //按钮框
    public Image RePlay_Button;
    public Image Back_Button;
    public Image Continue_Button;
    public SpriteRenderer Shu_Obstacle;
    public SpriteRenderer yuan_Obstacle;
    public SpriteRenderer Heng_Obstacle;
    public SpriteRenderer Huan_Obstacle;
    public SpriteRenderer xuan_Obstacle;

    public Image Sound_Title;
    public Image Vibrate_Title;
    public Image Setup1;
    public Image Setup2;
    public UI_Setup  Setup_UI;
    public Image StopGame_Button;
    public Image GotoStart;
    public Image Prize_Title;
    public List<Image> ButtonBGList = new List<Image>();


    public List<BasketNet> BasketNet_List = new List<BasketNet>();

    public List<Image> LangugeButtonBG_List = new List<Image>();

    private void Awake()
    {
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
    /// The body is empty, so calling this changes no sprite.
    /// </summary>
    public void SwitchAllTextrue()
    {
       
    }
}
