/*
 * Request arguments naming a posted text by its id together with a guild id, written as two JSON
 * properties.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// Ã½Ç»´Ó¾¦´çÈÄ²ñ¤Ø¤Î½ñ¤­¹þ¤ß¤Î¤∞¤Ó±ÑÊ¸o«ê¼èÆÀApi
/// </summary>
[Serializable]
public class SyretixBbsDeleteGuildApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¿¿¤Î¤µ¤Í¤Î¤¤³Ú°ì¡ßºÂ¤Î¤µ¤Í¤Î¤'
	/// </summary>
	public string textdata_id;
	
	/// <summary>
	/// guild id
	/// </summary>
	public int guild_id;

	public SyretixBbsDeleteGuildApiArgs()
	{
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		// Key order is textdata_id then guild_id, both taken straight from the public fields.
		writer.WritePropertyName("textdata_id");
		writer.Write(textdata_id);
		
		writer.WritePropertyName("guild_id");
		writer.Write(guild_id);
	}	
}
