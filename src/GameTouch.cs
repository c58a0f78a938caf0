/*
 * Turns a single-finger or mouse swipe into shot power and angle stored in GameData, and raises
 * static events for start, move, end and Escape. Each frame with OpenTouch on, Check runs the
 * begin, held and end tests in that order. The held test records the latest point, and MoveTouch
 * derives the values, so subscribers to _InputMoveEvent read GameData after it is updated.
 */
using UnityEngine;

public class GameTouch : MonoBehaviour
{
    public delegate void nInputDelegate();
    static public nInputDelegate _InputStartEvent;
    static public nInputDelegate _InputMoveEvent;
    static public nInputDelegate _InputEndEvent;
    static public nInputDelegate _InputMoveErrorEvent;
    static public nInputDelegate _InputEscapeEvent;
    
    /// <summary>
    /// Shared swipe endpoints; TouchBegin sets the start, TouchIng the current end, and both are
    /// zeroed when the touch ends.
    /// </summary>
    static Vector3 startFingerPos = Vector3.zero;
    static Vector3 EndFingerPos = Vector3.zero;
    [SerializeField]
    static public float ForceMoment = 500;
    static public bool OpenTouch = true;
    public float InputTime;
	// Use this for initialization
	void Start ()    
    {
      

    }

    // Update is called once per frame
    void Update ()
    {
        
        if (OpenTouch)
        {
            Check();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            On_InputEscapeEvent();
        }
    }

    void Check()
    {
       
        if (TouchBegin())
        {
            On_InputStartEvent();
         

        }

        if (TouchIng())
        {
            
            MoveTouch();
           
        }


        if (TouchEnd())
        {
            On_InputEndEvent();
        }
    }

    /// <summary>
    /// 监听按下
    /// </summary>
    static public bool TouchBegin()
    {
        // Mouse is checked first; for touch, only the first finger's Began phase counts, and each
        // start resets power, angle and direction.
        if (Input.GetMouseButtonDown(0))
        {
            startFingerPos = Input.mousePosition;
            EndFingerPos = Vector3.zero;
            GameData.TouchPower = 0;
            GameData.TouchAngle = 0;
            GameData.TouchVector = Vector3.zero;
            return true;
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                startFingerPos = Input.GetTouch(0).position;
                EndFingerPos = Vector3.zero;
                GameData.TouchPower = 0;
                GameData.TouchAngle = 0;
                GameData.TouchVector = Vector3.zero;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 触摸结束
    /// </summary>
    static public bool TouchEnd()
    {
        if (Input.GetMouseButtonUp(0))
        {
            startFingerPos = Vector3.zero;
            EndFingerPos = Vector3.zero;
            return true;
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                startFingerPos = Vector3.zero;
                EndFingerPos = Vector3.zero;
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// 触摸中……
    /// </summary>
    static public bool TouchIng()
    {
        // A held mouse button counts every frame, but a touch counts only in the Moved phase, so a
        // still finger does not refresh the end point.
        if (Input.GetMouseButton(0))
        {
            EndFingerPos = Input.mousePosition;
            return true;
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                EndFingerPos = Input.GetTouch(0).position;
                return true;
            }
        }
        return false;
    }

    static void MoveTouch()
    {
        // Ignores drags shorter than 30 pixels, so a tap keeps the power and angle reset at touch
        // start.
        if (Vector3.Distance(startFingerPos,EndFingerPos) < 30)
        {
            return;
        }
        GameData.TouchPower = Mathf.Abs(startFingerPos.y - EndFingerPos.y) / ForceMoment;
        if (GameData.TouchPower > 1)
        {
            GameData.TouchPower = 1;
        }
        
        GameData.TouchVector = (EndFingerPos - startFingerPos).normalized;
        // Signed angle from straight up to the swipe direction, wrapped into -π..π below.
        float angle = Mathf.Atan2(Vector3.up.y, Vector3.up.x) - Mathf.Atan2(GameData.TouchVector.y, GameData.TouchVector.x);

        if (angle > Mathf.PI)
        {
            angle -= Mathf.PI * 2;
        }
        else if (angle < -Mathf.PI)
        {
            angle += Mathf.PI * 2;

        }
        
        // Maps straight down to 360 and straight up to 180. Example: a down-right swipe gives 3π/4
        // + π, or 315 degrees, and is kept; a rightward swipe gives 270 and is rejected, so only
        // swipes within 70 degrees of straight down count.
        GameData.TouchAngle = (angle + Mathf.PI )* Mathf.Rad2Deg;
        if (GameData.TouchAngle > 70 && GameData.TouchAngle < 290)
        {
            // An out-of-range direction zeroes the power and shows Player._Ins.ErrorTouch, but the
            // move event below still fires.
            GameData.TouchPower = 0;
            Player._Ins.ErrorTouch.SetActive(true);
        }
        else {
            Player._Ins.ErrorTouch.SetActive(false);
        }

        On_InputMoveEvent();
    }
    static void On_InputStartEvent()
    {
        if (_InputStartEvent != null)
        {
            _InputStartEvent();
        }
    }

    static void On_InputMoveEvent()
    {
        if (_InputMoveEvent != null)
        {
            _InputMoveEvent();
        }
    }

    static void On_InputEndEvent()
    {
        if (_InputEndEvent != null)
        {
            _InputEndEvent();
        }
    }
    static void On_InputMoveErrorEvent()
    {
        if (_InputMoveErrorEvent != null)
        {
            _InputMoveErrorEvent();
        }
    }





    static void On_InputEscapeEvent()
    {
        if (_InputEscapeEvent != null)
        {
            _InputEscapeEvent();
        }
    }

 
}
