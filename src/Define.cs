/*
 * Shared callback delegates taking zero to four arguments, plus the states of a moving camera.
 * Generic arity lets the single name Callback cover all five signatures.
 */
using UnityEngine;

/// <summary>
/// 无参数的回调
/// </summary>
public delegate void Callback();
/// <summary>
/// 一个参数的回调
/// </summary>
/// <typeparam name="T"></typeparam>
/// <param name="arg1"></param>
public delegate void Callback<T>(T arg1);
/// <summary>
/// 两个参数的回调
/// </summary>
/// <typeparam name="T"></typeparam>
/// <typeparam name="U"></typeparam>
/// <param name="arg1"></param>
/// <param name="arg2"></param>
public delegate void Callback<T, U>(T arg1, U arg2);
/// <summary>
/// 三个参数的回调
/// </summary>
/// <typeparam name="T"></typeparam>
/// <typeparam name="U"></typeparam>
/// <typeparam name="V"></typeparam>
/// <param name="arg1"></param>
/// <param name="arg2"></param>
/// <param name="arg3"></param>
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
/// <summary>
/// 四个参数的回调
/// </summary>
/// <typeparam name="T"></typeparam>
/// <typeparam name="U"></typeparam>
/// <typeparam name="V"></typeparam>
/// <typeparam name="Y"></typeparam>
/// <param name="arg1"></param>
/// <param name="arg2"></param>
/// <param name="arg3"></param>
/// <param name="arg4"></param>
public delegate void Callback<T, U, V, Y>(T arg1, U arg2, V arg3, Y arg4);

/// <summary>
/// 移动摄像机状态
/// </summary>
public enum MoveCameraState
{
    /// <summary>
    /// Members get the values 0 to 3 in declaration order, so wait is the value of an uninitialised
    /// MoveCameraState field.
    /// </summary>
    wait,
    UP,
    Down,
    End,
}
