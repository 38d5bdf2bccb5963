/*
 * Request arguments for starting a payment: a payment type plus a list of item and quantity pairs
 * built up through Add, then written as a JSON array of objects.
 */
using System;
using System.Collections.Generic;
using MobageUnity;
using LitJson;

/// <summary>
/// ¥Í¥¤¥Æ¥£¥Ö¤Î¿¼É¥Õ¸À§ÍÑ
/// </summary>
[Serializable]
public class SyretixPaymentStartApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¾¦ÆüÊÌ¡¢¾¦ÉÊÊÌ¡¢¾¦ÉÊ³Æ
	/// </summary>
	public int payment_type;
	
	/// <summary>
	/// ¾¦ÉÊID
	/// </summary>
	public List<SyretixApiBillingItem> items;
	
	public SyretixPaymentStartApiArgs()
	{
		// The list starts empty, so with no Add calls the request carries "items": [].
		items = new List<SyretixApiBillingItem>();
	}
	
	/// <summary>
	/// ¥ê¥¯¥¨¥¹¥È¤¹¤ë¾¦ÉÊ¤òÄÉ²Ã
	/// </summary>
	/// <param name="item_id">¾¦ÉÊ¤Î¥¤¥ó¥¹¥¿¥ó¥¹¥²¡¼¥à¼±È¬»Ò</param>
	/// <param name="quantity">quantity</param>
	public void Add(int item_id, int quantity)
	{
		// Each call appends a new entry, so calling Add(5, 1) twice yields two entries for item 5
		// rather than one entry with quantity 2.
		SyretixApiBillingItem item = new SyretixApiBillingItem();
		item.item_id = item_id;
		item.quantity = quantity;
		items.Add(item);
	}
	

	/// <summary>
	/// ¥ê¥¯¥¨¥¹¥È
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("payment_type");
		writer.Write(payment_type);
		
		writer.WritePropertyName("items");
		writer.WriteArrayStart();
		// Each entry becomes an object with item_id and quantity, in list order.
		foreach(SyretixApiBillingItem item in items) {
			writer.WriteObjectStart();
			writer.WritePropertyName("item_id");
			writer.Write(item.item_id);
			writer.WritePropertyName("quantity");			
			writer.Write(item.quantity);
			writer.WriteObjectEnd();
		}
		writer.WriteArrayEnd();
	}
}

/// <summary>
/// ¥¢¥¤¥Æ¥à¾ðÊó¡Ê¥¢¥¤¥Æ¥àID¡Ë
/// </summary>
[Serializable]
public class SyretixApiBillingItem
{
	/// <summary>
	/// ¥á¥¤¥ó
	/// </summary>
	public int item_id;
	
	/// <summary>
	/// quantity
	/// </summary>
	public int quantity;
}
