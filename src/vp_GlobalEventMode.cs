using UnityEngine;

/// <summary>
/// 发送全局事件时是否要求存在监听者。
/// </summary>
public enum vp_GlobalEventMode
{
	/// <summary>
	/// Value 0, so an unset vp_GlobalEventMode field means DONT_REQUIRE_LISTENER.
	/// </summary>
	DONT_REQUIRE_LISTENER,		// 发送事件不管听者是否存在
	REQUIRE_LISTENER			// 发送事件时要求存在听者
}
