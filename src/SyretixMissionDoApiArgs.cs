using System;
using MobageUnity;
using LitJson;

/// <summary>
/// SyretixMissionDoApi
/// </summary>
[Serializable]
public class SyretixMissionDoApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ½àÈ÷¥Æ¥ó¥×¥ì¡¼¥È¡ÖÛ©¤¹¤¤ØId
	/// </summary>
	public int mission_master_id;

	/// <summary>
	/// ¤Û¤ó¤â¤Î¤Î¥ß¥Ã¥·¥ç¥ó
	/// </summary>
	public bool is_real;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixMissionDoApiArgs()
	{
        // is_real defaults to true, so callers must set false explicitly to get the other mode.
        this.is_real = true;
	}
	
	/// <summary>
	/// Write the requested values to JSON
	/// </summary>
	/// <param name='writer'>
	/// Writer.
	/// </param>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("mission_master_id");
		writer.Write(mission_master_id);

		// The bool is written as a JSON true or false, not as 0 or 1.
		writer.WritePropertyName("is_real");
		writer.Write(is_real);
	}
}
