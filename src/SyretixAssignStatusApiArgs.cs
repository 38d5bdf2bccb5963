/*
 * Request arguments carrying five status values, written as five same-named integer JSON
 * properties in a fixed order.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixAssignStatusApi
/// </summary>
[Serializable]
public class SyretixAssignStatusApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥¹¥Æ¡¼¥¿¥¹
	/// </summary>
	public int ap_max;
	public int fp_max;
	public int dp_max;
	public int spd;
	public int luck;
	
	public SyretixAssignStatusApiArgs()
	{
	}
	
	/// <summary>
	/// Write the request parameters to JSON
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Writes ap_max, fp_max, dp_max, spd and luck in that order; any field left unset goes out
		// as 0, since ints default to zero.
		writer.WritePropertyName("ap_max");
		writer.Write(ap_max);
		writer.WritePropertyName("fp_max");
		writer.Write(fp_max);
		writer.WritePropertyName("dp_max");
		writer.Write(dp_max);
		writer.WritePropertyName("spd");
		writer.Write(spd);
		writer.WritePropertyName("luck");
		writer.Write(luck);
	}
}
