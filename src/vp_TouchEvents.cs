using UnityEngine;

/// <summary>
/// this delegate is receiving only event types and return true or false
/// </summary>
public delegate bool vp_TouchButtonActionEventHandler(string action, bool hold = false);


/// <summary>
/// 此委托用于触摸通知的回调。
/// </summary>
public delegate void vp_TouchesEventHandler(vp_Touch touch);


/// <summary>
/// 此委托用作按钮的回调。
/// </summary>
public delegate void vp_TouchButtonEventBinding();


/// <summary>
/// 此委托用于调用控件更改事件
/// </summary>
public delegate void vp_TouchChangedEventBinding(vp_UIControl control);
