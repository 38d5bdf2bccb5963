using System;

using MobageUnity;
using LitJson;

/// <summary>
/// £Í£Á£Ó£Û£É£Ï£Î£Ç¥Õ¥ì¥ó¥É£É£Äßè¼èÆÀÍÑ
/// </summary>
[Serializable]
public class SyretixMissionFriendGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixMissionFriendGetApiArgs()
	{
	}
}
