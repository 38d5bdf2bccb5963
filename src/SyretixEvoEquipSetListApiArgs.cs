using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¿¿³Þ±¡¤¨¤ë Setting list get api arguments
/// </summary>
[Serializable]
public class SyretixEvoEquipSetListApiArgs : SyretixApiArguments
{
	/// <summary>
	/// limit
	/// </summary>
	public int limit;
	
	/// <summary>
	/// offset
	/// </summary>
	public int offset;

	/// <summary>
	/// constructor
	/// </summary>
	public SyretixEvoEquipSetListApiArgs()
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
		// Writes limit before offset. Both are plain ints that default to 0 when left unset.
		writer.WritePropertyName("limit");
		writer.Write(limit);
		
		writer.WritePropertyName("offset");
		writer.Write(offset);
	}
}
