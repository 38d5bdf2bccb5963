using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²­¸ÂÛ©¤¹¤¤api¤µ¤ó Swf value api arguments
/// </summary>
[Serializable]
public class SyretixTitleListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// user id
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixTitleListGetApiArgs()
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
		// This request writes only user_id, which stays 0 unless set.
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
	}
}
