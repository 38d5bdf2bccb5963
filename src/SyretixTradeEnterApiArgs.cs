using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥Ä¤¹¤¤Ú£¥ª¥Ö¥¸¥§¥¯¥È¼èÆÀ
/// </summary>
[Serializable]
public class SyretixTradeEnterApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixTradeEnterApiArgs()
	{
	}	
}
