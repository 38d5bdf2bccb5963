using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixGatyaListGetApiArgs
/// </summary>
[Serializable]
public class SyretixGatyaListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixGatyaListGetApiArgs()
	{
	}
}
