using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥ê¥½¡¼¥¹¥¢¥É¥ì¥¹¼èÆÀAPI
/// </summary>
[Serializable]
public class SyretixResourceUrlGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixResourceUrlGetApiArgs()
	{
	}	
}
