using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥Á¥å¡¼¥È¥ê¥¢¥ë½ªÎ»¹¹¿·
/// </summary>
[Serializable]
public class SyretixTutorialEndApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixTutorialEndApiArgs()
	{
	}	
}
