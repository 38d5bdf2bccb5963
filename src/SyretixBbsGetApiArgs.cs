/*
 * Request arguments for a paged read keyed by user id; the constructor presets the paging, so a
 * bare instance still sends usable values.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SOCIAL_005/ÈÄ²ñ¤Ø¤Î½ñ¤­¹þ¤ßRAPI
/// </summary>
[Serializable]
public class SyretixBbsGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// user_id(mandatory)
	/// [¤¬¤¤ª¤ó¤¤¤Î¤¬¤¤user_id(user_id)Û®¤ª¤¤
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// offset(µ¤µ¤µ¤(¤¤³Ú°ì)
	/// </summary>
	public int offset;

	/// <summary>
	/// limit
	/// </summary>
	public int limit;

	public SyretixBbsGetApiArgs()
	{
		// An untouched instance sends offset 0 and limit 5.
		this.offset = 0;
		this.limit = 5;
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		// Key order is user_id, offset, limit.
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
		
		writer.WritePropertyName("offset");
		writer.Write(offset);
		
		writer.WritePropertyName("limit");
		writer.Write(limit);
	}
}
