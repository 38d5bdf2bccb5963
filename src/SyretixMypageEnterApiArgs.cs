using System;

using MobageUnity;
using LitJson;

/// <summary>
/// £Þ£Ù£Û£á¥Ú¡¼¥¸¥ì¥¯¥¨¥¹¥Èapi(NMH_M001_4DWM)
/// </summary>
[Serializable]
public class SyretixMypageEnterApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixMypageEnterApiArgs()
	{
	}	
}
