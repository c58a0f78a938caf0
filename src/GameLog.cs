/*
 * Static wrappers around Debug.Log and Debug.LogError that print a fixed marker string when no
 * text is given.
 */
using UnityEngine;

public class GameLog : MonoBehaviour {

    /// <summary>
    /// 打印log
    /// </summary>
    static public void _Log(string Text = "@@@@@@@@@@@")
    {
        Debug.Log(Text);
    }

    static public void _LogError(string Text = "!!!!!!!!!!!!!!!!!!!")
    {
        Debug.LogError(Text);
    }
}
