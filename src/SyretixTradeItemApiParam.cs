using System;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥ÄßèÌÀÓ¾
/// </summary>
[Serializable]
public class SyretixTradeItemApiParam
{
    /// <summary>
    /// prize type
    /// </summary>
    public int prize_type;

    /// <summary>
    /// prize item
    /// </summary>
    public int prize_item;

    /// <summary>
    /// prize value
    /// </summary>
    public int prize_value;

    /// <summary>
    /// ß¤¤
    /// </summary>
    public SyretixTradeItemApiParam()
	{
	}

    /// <summary>
    /// Write to JSON
    /// </summary>
    /// <param name="writer">LitJson writer</param>
    public void writeJson(JsonWriter writer)
    {
        // Each item is written as its own object, with the keys prize_type, prize_item and
        // prize_value in that order.
        writer.WriteObjectStart();
        writer.WritePropertyName("prize_type");
        writer.Write(prize_type);
        writer.WritePropertyName("prize_item");
        writer.Write(prize_item);
        writer.WritePropertyName("prize_value");
        writer.Write(prize_value);
        writer.WriteObjectEnd();
    }
}
