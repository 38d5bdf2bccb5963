using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥¬¥Á¥ã¤¹¤¤ api ¤µ¤ó arguments
/// </summary>
[Serializable]
public class SyretixGatyaDoApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥¬¥Á¥ãID
	/// </summary>
	public int gatya_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixGatyaDoApiArgs()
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
		// gatya_id is written here. The Ex subclass calls this method first and then adds its own
		// field after it.
		writer.WritePropertyName("gatya_id");
		writer.Write(gatya_id);
	}
}
