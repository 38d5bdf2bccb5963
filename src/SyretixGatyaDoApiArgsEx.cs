using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥¬¥Á¥ã¤¹¤¤ api ¤µ¤ó arguments ´ÉÍýÍÑ¥ì¥·¡¼¥È¥Á¥§¥Ã¥¯½é´ü²½ÍÑ
/// </summary>
[Serializable]
public class SyretixGatyaDoApiArgsEx : SyretixGatyaDoApiArgs
{
	/// <summary>
	/// ¥È¥é¥ó¥¶¥¯¥·¥çID
	/// </summary>
	public string transaction_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixGatyaDoApiArgsEx()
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
		// The base call must come first so that gatya_id is written before transaction_id. Leaving
		// it out would drop gatya_id from the request.
		base.__to_json(writer);

		// A null transaction_id is written as JSON null.
		writer.WritePropertyName("transaction_id");
		writer.Write(transaction_id);
	}
}
