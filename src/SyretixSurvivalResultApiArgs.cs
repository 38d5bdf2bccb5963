using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SURVIVALÉ½¼¨½èÍýsui ó
/// </summary>
[Serializable]
public class SyretixSurvivalResultApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixSurvivalResultApiArgs()
	{
	}
}
