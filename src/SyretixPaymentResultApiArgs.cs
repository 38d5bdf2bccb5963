using System;
using MobageUnity;
using LitJson;

/// <summary>
/// ±Ç¶á¤Î¿¼É¥Õ¸î²Ì
/// </summary>
[Serializable]
public class SyretixPaymentResultApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥È¥é¥ó¥¶¥¯¥·¥ç¥ó
	/// </summary>
	public string transaction_id;
	
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixPaymentResultApiArgs()
	{
	}
	
	/// <summary>
	/// JSONÊ¸»úÎó¹½ÃÛ
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Writes only transaction_id. A null value goes out as JSON null.
		writer.WritePropertyName("transaction_id");
		writer.Write(transaction_id);
	}
}
