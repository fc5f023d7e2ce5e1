/*
 * Reverse and Forward carry opposite signs, -1 and 1, with Toggle at 0 between them.
 */
using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// 可以指定以何种方向播放动画。
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
