using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixWorldListGetApi
/// </summary>
[Serializable]
public class SyretixWorldListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥è¥é¥¯¥¿
	/// </summary>
	public SyretixWorldListGetApiArgs()
	{
	}
}
