using System;
using MobageUnity;
using LitJson;

/// <summary>
/// ¥·¥ç¥Ã¥×¥Ü¥¿¥óÂÇ¤Á¤Þ¤¹
/// </summary>
[Serializable]
public class SyretixShopEnterApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixShopEnterApiArgs()
	{
	}	
}
