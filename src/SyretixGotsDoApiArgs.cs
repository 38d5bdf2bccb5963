using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SOCIAL_006/Ç°Ç¿êÜ¡Ë¤¹¤¤api arguments.
/// </summary>
[Serializable]
public class SyretixGotsDoApiArgs : SyretixApiArguments
{
	/// <summary>
	/// user id
	/// </summary>
	public int to_id;
	
	/// <summary>
	/// comment id
	/// </summary>
	public string comment_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixGotsDoApiArgs()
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
		// comment_id is a string. Because it is written as is, a null comment_id goes out as JSON
		// null, not as an empty string.
		writer.WritePropertyName("to_id");
		writer.Write(to_id);
			
		writer.WritePropertyName("comment_id");
		writer.Write(comment_id);
	}
}
