/*
 * Request arguments naming a posted text by its id together with a user id, written as two JSON
 * properties.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ÈÄ²ñ¤Ø¤Î½ñ¤­¹þ¤ß¤Î¤∞¤Ó±ÑÊ¸o«ê¼èÆÀApi
/// </summary>
[Serializable]
public class SyretixBbsDeleteApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¿¿¤Î¤µ¤Í¤Î¤¤³Ú°ì¡ßºÂ¤Î¤µ¤Í¤Î¤'
	/// </summary>
	public string textdata_id;
	
	/// <summary>
	/// ÈÄ²ñ¤Ï¤Î¤¤³Ú°ì¡ßGUILD_95K_95pÊ½¤Î¤µ¤¤¤¥°¤Ó±ÑÊ¸Îà¤Î¤∞guild_id¤Î¤¥ß
	/// </summary>
	public int user_id;

	public SyretixBbsDeleteApiArgs()
	{
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		// Only properties are written here, so the writer must already have an object open when
		// this runs.
		writer.WritePropertyName("textdata_id");
		writer.Write(textdata_id);
		
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
	}
}
