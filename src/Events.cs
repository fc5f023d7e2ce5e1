using UnityEngine;


/// <summary>
/// vP_GENERICS 预定义的委托类型，以防止用户定义的委托。
/// </summary>
public delegate void vp_GlobalCallback();

// 不带参数的回调函数并返回泛型结果。
public delegate R vp_GlobalCallbackReturn<R>();

// 回调函数采用一个参数并返回通用结果。
public delegate R vp_GlobalCallbackReturn<T,R>(T arg1);

// 带有2个参数并返回通用结果的回调函数。
public delegate R vp_GlobalCallbackReturn<T,U,R>(T arg1, U arg2);

// 带有3个参数并返回通用结果的回调函数。
public delegate R vp_GlobalCallbackReturn<T, U, V, R>(T arg1, U arg2, V arg3);

// 取1个参数的回调函数。
public delegate void vp_GlobalCallback<T>(T arg1);

// 带有2个参数的回调函数。
public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2);

// 回调函数取3个参数。
public delegate void vp_GlobalCallback<T, U, V>(T arg1, U arg2, V arg3);
