using System;
using MobageUnity;
using LitJson;

/// <summary>
/// ¥ê¥½¡¼¥¹¥À¥¦¥ó¥í¡¼¥ÉURL¼èÆÀAPI
/// </summary>
[Serializable]
public class SyretixResourceDownloadApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixResourceDownloadApiArgs()
	{
	}	
}
