using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²­¸ÂÀß¤¹¤ë api¤µ¤ó Swf value api arguments
/// </summary>
[Serializable]
public class SyretixTitleSetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// title id
	/// </summary>
	public int title_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixTitleSetApiArgs()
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
		// title_id is sent as a plain int. Left unset, it goes out as 0.
		writer.WritePropertyName("title_id");
		writer.Write(title_id);
	}
}
