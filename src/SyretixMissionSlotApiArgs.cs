using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixMissionSlotApi
/// </summary>
[Serializable]
public class SyretixMissionSlotApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixMissionSlotApiArgs()
	{
	}
}
