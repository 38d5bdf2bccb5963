/*
 * Request arguments pairing a message text with a guild id, written as two JSON properties.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// 翿ùÃ½Ç»´Ó¾¦´çÈ÷¹ßÃæ·ùÃ½Ã½¦´ý¡ß°çÃ½Ã½¦´çÈ÷¹ß
/// </summary>
[Serializable]
public class SyretixBbsPostGuildApiArgs : SyretixApiArguments
{
	/// <summary>
	/// çÃ½£û°ß¡ß³Ú°ì
	/// </summary>
	public string text;
	
	/// <summary>
	/// 翿ù¤¹¤¤Ç½½ù³Ú°ì
	/// </summary>
	public int guild_id;
	
	public SyretixBbsPostGuildApiArgs()
	{
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		// Writes text then guild_id; guild_id stays 0 unless the caller sets it.
		writer.WritePropertyName("text");
		writer.Write(text);
		
		writer.WritePropertyName("guild_id");
		writer.Write(guild_id);
	}
}
