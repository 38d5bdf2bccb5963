/*
 * Request arguments listing items to sell, each with a count, plus a type number; the items are
 * written as an array of item_id and num objects.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²óÉü¥¢¥¤¥Æ¥àÇã¤¤
/// </summary>
[Serializable]
public class SyretixShopSellApiArgs : SyretixApiArguments
{
    [Serializable]
    public class SellItem
    {
        public int item_id;
        public int num;
        /// <summary>
        /// A new SellItem starts with num 1; set num afterwards for a larger count.
        /// </summary>
        public SellItem(int id)
        {
            item_id = id;
            num = 1;
        }
    }
	public int type;
	public SellItem[] items;
    
    public SyretixShopSellApiArgs()
    {
        // The array starts empty, so an untouched request writes "items": [].
        items = new SellItem[0];
    }
	
	/// <summary>
	/// JSONÍÑ¥á¥½¥Ã¥É
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("type");
		writer.Write(type);
		writer.WritePropertyName("items");

        writer.WriteArrayStart();
        foreach(SellItem item in items)
        {
            writer.WriteObjectStart();
            writer.WritePropertyName("item_id");
            writer.Write(item.item_id);
            writer.WritePropertyName("num");
            writer.Write(item.num);
            writer.WriteObjectEnd();
        }
        writer.WriteArrayEnd();
	}
}
