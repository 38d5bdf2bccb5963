using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixMissionListGetApi
/// </summary>
[Serializable]
public class SyretixMissionListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// area id
	/// </summary>
	public int area;
	
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixMissionListGetApiArgs()
	{
	}
	
	/// <summary>
	/// ¥ê¥¯¥¨¥¹¥È¥Ñ¥é¥á¡¼¥¿¤ò JSON ñÑ¥ê¥Ã¥Á¥ª¥Ö¥¸¥§¥¯¥È¤Ø½ñ¤­½Ð¤¹
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Sends the area id under the key "area", which stays 0 if never set.
		writer.WritePropertyName("area");
		writer.Write(area);
	}
}
