using UnityEngine;

/// <summary>
/// 按轴名返回原始轴值的委托
/// </summary>
public delegate float vp_RawAxisEventHandler(string id);
