/*
 * Animated on/off toggle for the UI. A click starts the handle sliding. Each frame moves value by
 * moveSpeed toward the opposite end, and the handle is placed at value times the track width. On
 * reaching 0 or 1 the value is clamped, the sprites swap, the direction flips and OnChange fires.
 * With lucency set, pressing fades both images slightly and releasing restores them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

[AddComponentMenu("UI/SliderButton", 27)]
public class SliderButton : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler, IDragHandler
{

    public Image BgImg;  //背景按钮
    public Image handleImg; //handle按钮

    public Sprite BgHighlightedSprite;
    public Sprite BgPressedSprite;

    public Sprite handleHighlightedSprite;
    public Sprite handlePressedSprite;


    public RectTransform handleParent;
    public RectTransform handle;

    float handleParentWidth;//整个条的宽度

    bool isMove = false;//用于开始移动

    float handlePosX;
    float handlePosY;

    private enum handlerState
    {
        left, right
    };

    //字段
    [Range(0, 1)]
    public float value;//默认值 //点击一下从0 到 1

    [Range(0, 1)]
    public float moveSpeed = 0.1f;//移动速度

    public UnityEngine.Events.UnityEvent
        OnChange = new UnityEngine.Events.UnityEvent(); //事件触发回调

    /// <summary>
    /// Defaults to left, so the first click slides toward 1.
    /// </summary>
    handlerState nowState;//初始状态

    public bool lucency;
    Color color = new Color(1f, 1f, 1f);

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (lucency)
        {
            // The background fades more (0.9) than the handle (0.95). Both return to 1 on pointer
            // up.
            color.a = 0.9f;
            BgImg.color = color;
            color.a = 0.95f;
            handleImg.color = color;
        }

    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (lucency)
        {
            color.a = 1.0f;
            BgImg.color = color;
            handleImg.color = color;
        }
    }

    // Use this for initialization
    void Start()
    {
        isMove = false;


        if (handleParent != null)
        {
            // If handleParent is unset the width stays 0 and the handle never moves.
            handleParentWidth = transform.GetComponent<RectTransform>().sizeDelta.x + handleParent.sizeDelta.x;//大条的宽度加上一端的宽度，构成了整个条的宽度，不需要减去本身的宽度
        }
        handlePosX = handle.sizeDelta.x;
        handlePosY = handle.sizeDelta.y;
    }

    void Update()
    {
        if (isMove)
        {
            StartMove();
        }
        // Runs after StartMove, so any overshoot is clamped before the position below is written.
        limitValue();

        handle.anchoredPosition = new Vector2(handleParentWidth * value, 0);

    }

    void limitValue()
    {
        if (isMove)
        {
            if (value <= 0 || value >= 1)
            {
                if (value <= 0)
                {
                    value = 0;
                    isMove = false;
                    // value is already exactly 0 or 1 here, so the cast picks the matching sprite
                    // case.
                    changeState((int)value);
                }
                else if (value >= 1)
                {
                    value = 1;
                    isMove = false;
                    changeState((int)value);
                }


                // Fires once per completed slide, after the sprites and direction have been
                // updated.
                OnChange.Invoke();
            }
        }
    }

    //移动条
    void StartMove()
    {
        switch (nowState)
        {
            // With moveSpeed 0.1 a slide from 0 takes about ten frames. The speed is per frame,
            // not per second.
            case handlerState.left:
                //向右
                value += moveSpeed;
                break;
            case handlerState.right:
                //向左
                value -= moveSpeed;
                break;

            default:
                break;
        }
    }

    //点击操作
    void OnClick()
    {
        // Clicking again while a slide is under way does not reverse it. The slide continues in
        // the current direction.
        isMove = true;

    }

    //转换状态
    public void changeState(int v)
    {
        switch (v)
        {
            case 1:
                BgImg.sprite = BgPressedSprite;
                handleImg.sprite = handlePressedSprite;
                nowState = handlerState.right;
                break;
            case 0:
                BgImg.sprite = BgHighlightedSprite;
                handleImg.sprite = handleHighlightedSprite;
                nowState = handlerState.left;
                break;

            default:
                break;
        }
        // Snaps value to the end that was chosen. Values other than 0 or 1 set value without
        // changing the sprites or the state.
        value = v;
    }

    //拖拽操作
    public void OnDrag(PointerEventData eventData)
    {
    }


}
