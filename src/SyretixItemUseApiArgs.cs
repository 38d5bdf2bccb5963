/*
 * Request arguments naming one item by its id, written as the single JSON property item_id.
 */
using System;

using MobageUnity;
using LitJson;

[Serializable]
public class SyretixItemUseApiArgs : SyretixApiArguments {
	/// <summary>
	/// °ÌÃÖ¹á¹æ
	/// </summary>
	public int item_id;
    
    public SyretixItemUseApiArgs()
    {
    }
	
	/// <summary>
	/// JSONÍÑ¥á¥½¥Ã¥É
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// item_id is 0 unless it is set.
		writer.WritePropertyName("item_id");
		writer.Write(item_id);
	}
}
