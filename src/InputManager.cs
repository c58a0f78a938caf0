/*
 * Maps keyboard keys to instance delegates on the InputManager stored as _ins in Awake, so screens
 * subscribe to _ins fields and the keys drive them. Holding A or S fires the held-down delegates
 * every frame, and releasing fires the press delegates. Q is OK, Z and X send move IDs 2 and 3,
 * and key 1 is Back.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public delegate void nButtonDelegate();
    public delegate void nButtonDownDelegate();
    public delegate void nDelDelegate();
    public delegate void nMoveDelegate(int moveID);

    /// <summary>
    /// The last instance to run Awake is the one other scripts reach through this field.
    /// </summary>
    static public InputManager _ins;  //设置静态实例


    public nButtonDownDelegate _ButtonLeftDown;
    public nButtonDownDelegate _ButtonRightDown;
    public nButtonDelegate _ButtonLeft;
    public nButtonDelegate _ButtonRight;
    public nButtonDelegate _Button_OK;
    public nDelDelegate _BUtton_Back;
    public nDelDelegate _BUtton_QCBack;
    public nMoveDelegate _Button_Move;
    
    bool IsInput;

    // Use this for initialization
    void Awake()
    {
        _ins = this;
    }
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        KeyboardInput();
        if (IsInput)
        {
            On_ButtonLeftDown();
        }

    }
    /// <summary>
    /// 监听键盘输入
    /// </summary>
    void KeyboardInput()
    {
        // GetKey is true on every frame the key is held, so _ButtonLeftDown repeats each frame
        // rather than firing once.
        if (Input.GetKey(KeyCode.A))
        {
            On_ButtonLeftDown();
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            On_ButtonLeft();
        }



        if (Input.GetKey(KeyCode.S))
        {
            On_ButtonRightDown();
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            On_ButtonRight();
        }


        // GetKeyDown fires once per press, unlike the held checks above.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            On_Button_OK();
        }


        if (Input.GetKeyDown(KeyCode.Z))
        {
            On_Button_Move(2);
        }


        if (Input.GetKeyDown(KeyCode.X))
        {
            On_Button_Move(3);
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            On_Button_Back();
        }
    }

    /// <summary>
    /// 左键执行委托
    /// </summary>
    public void On_ButtonLeftDown()
    {
        if (_ButtonLeftDown != null)
        {
            _ButtonLeftDown();
        }
    }

    /// <summary>
    /// 右键执行委托
    /// </summary>
    void On_ButtonRightDown()
    {
        if (_ButtonRightDown != null)
        {
            _ButtonRightDown();
        }
    }

    /// <summary>
    /// 左键执行委托
    /// </summary>
    public void On_ButtonLeft()
    {
        // Left and right press handlers are skipped whenever an OK handler is set, so setting
        // _Button_OK blocks these keys.
        if (_ButtonLeft != null && _Button_OK == null)
        {
            _ButtonLeft();
        }
    }

    /// <summary>
    /// 右键执行委托
    /// </summary>
    void On_ButtonRight()
    {
        if (_ButtonRight != null && _Button_OK == null)
        {
            _ButtonRight();
        }
    }

    /// <summary>
    /// ok键执行委托
    /// </summary>
    void On_Button_OK()
    {
        if (_Button_OK != null)
        {
            _Button_OK();
        }
    }

    /// <summary>
    /// Back键执行委托
    /// </summary>
    void On_Button_Back()
    {
        // _BUtton_QCBack takes priority: when it is set, only it runs; otherwise _BUtton_Back
        // runs.
        if (_BUtton_Back != null && _BUtton_QCBack == null)
        {
            _BUtton_Back();
        }
        if (_BUtton_QCBack != null)
        {
            _BUtton_QCBack();
        }
    }

    /// <summary>
    /// 点击键时执行委托
    /// </summary>
    void On_Button_Move(int moveID)
    {
        if (_Button_Move != null)
        {
            _Button_Move(moveID);
        }
    }

}
