using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixAreaListGetApi
/// </summary>
[Serializable]
public class SyretixAreaListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// world _ id
	/// </summary>
	public int world;
	
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixAreaListGetApiArgs()
	{
	}
	
	/// <summary>
	/// ¥ê¥¯¥¨¥¹¥È¥Ñ¥é¥á¡¼¥¿¤ò JSON ñÑ¥ê¥Ã¥Á¥ª¥Ö¥¸¥§¥¯¥È¤Ø½ñ¤­½Ð¤¹
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Sends the world id under the key "world", which stays 0 if never set.
		writer.WritePropertyName("world");
		writer.Write(world);
	}
}
