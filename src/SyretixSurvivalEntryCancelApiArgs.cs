using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥µ¥Ð¥¤¥Ð¥ë¥Á¡ü¥àÎÇãºÛàÉ¡Â
/// </summary>
[Serializable]
public class SyretixSurvivalEntryCancelApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixSurvivalEntryCancelApiArgs()
	{
	}	
}
