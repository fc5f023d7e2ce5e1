using UnityEngine;

/// <summary>
/// 枚举用于向事件发送方法传递可选选项。
/// </summary>
public enum vp_TargetEventOptions
{
	/// <summary>
	/// Values are powers of two, so options combine as flags: RequireReceiver | IncludeInactive is
	/// 6.
	/// </summary>
	DontRequireReceiver = 1,	// 调用方法时不希望存在监听器
	RequireReceiver = 2,		// 执行调用方法时，请确保存在侦听器
	IncludeInactive = 4			// 在不活动的游戏对象上调用方法
}
