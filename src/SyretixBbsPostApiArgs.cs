/*
 * Request arguments pairing a message text with a user id, written as two JSON properties.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SOCIAL_004/ÈÄ²ñ¤Ø¤Î½ñ¤­¹þ¤ß API
/// </summary>
[Serializable]
public class SyretixBbsPostApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥á¥Ã¥»¡¼¥¸
	/// </summary>
	public string text;
	
	/// <summary>
	/// ½ñ¤­¹þ¤ß¤¹¤¤Ç½½ù³Ú°ì
	/// </summary>
	public int user_id;
	
	public SyretixBbsPostApiArgs()
	{
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		// Writes text then user_id; the text is passed to the writer unchanged.
		writer.WritePropertyName("text");
		writer.Write(text);
		
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
	}
}
