using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SOCIAL_007/Ç°Ç¿êÜ¡Ë¥ê¥¹¥ÈÛ©¤¹¤¤ api arguments.
/// </summary>
[Serializable]
public class SyretixGotsListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// user id
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// offset
	/// </summary>
	public int offset;
	
	/// <summary>
	/// limit
	/// </summary>
	public int limit;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixGotsListGetApiArgs()
	{
	}
	
	/// <summary>
	/// Write the requested values to JSON
	/// </summary>
	/// <param name='writer'>
	/// Writer.
	/// </param>
	protected override void __to_json(JsonWriter writer)
	{
		// Writes user_id first, then limit, then offset. Unset fields go out as 0, so a default
		// instance asks for limit 0.
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
			
		writer.WritePropertyName("limit");
		writer.Write(limit);

		writer.WritePropertyName("offset");
		writer.Write(offset);
	}	
}
