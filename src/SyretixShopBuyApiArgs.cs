/*
 * Request arguments naming one item by its id, written as the single JSON property item_id.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²óÉü¥¢¥¤¥Æ¥àÇã¤¤
/// </summary>
[Serializable]
public class SyretixShopBuyApiArgs : SyretixApiArguments
{
	public int item_id;
    
    public SyretixShopBuyApiArgs()
    {
    }
	
	/// <summary>
	/// JSONÍÑ¥á¥½¥Ã¥É
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// item_id defaults to 0 when it is not set.
		writer.WritePropertyName("item_id");
		writer.Write(item_id);
	}
}
