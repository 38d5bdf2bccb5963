/*
 * Request arguments for a paged read keyed by guild id, with the same preset paging as the
 * user-keyed variant.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// NMH_SOCIAL_012_GL_N¾¦´çÈ÷¹ßList¼èÆÀ
/// </summary>
[Serializable]
public class SyretixBbsGetGuildApiArgs : SyretixApiArguments
{
	/// <summary>
	/// offset(µ¤µ¤µ¤(¤¤³Ú°ì)
	/// </summary>
	public int offset;

	/// <summary>
	/// limit
	/// </summary>
	public int limit;

	/// <summary>
	/// guild ID
	/// </summary>
	public int guild_id;
	
	public SyretixBbsGetGuildApiArgs()
	{
		// An untouched instance sends offset 0 and limit 5.
		this.offset = 0;
		this.limit = 5;
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		// guild_id is written first even though it is declared last, so the keys go out as
		// guild_id, offset, limit.
		writer.WritePropertyName("guild_id");
		writer.Write(guild_id);
		
		writer.WritePropertyName("offset");
		writer.Write(offset);
		
		writer.WritePropertyName("limit");
		writer.Write(limit);
	}
}
