/*
 * Trade record that serializes itself: three ids and two item lists become one JSON object, and
 * each list entry is handed to the item type's own writeJson.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥ÄßèÌÀÓ¾
/// </summary>
[Serializable]
public class SyretixTradeDataApiParam
{
    /// <summary>
    /// ¥È¥ì¡¼¥Ä¥Ç¡¼¥¿½¤¤£É
    /// </summary>
    public int id;

    /// <summary>
    /// Ìâñ¤·¥æ¡¼¥¶id
    /// </summary>
    public int from_id;

    /// <summary>
    /// ¼õù¼¦ßáÌÌ¶¡¼¶id
    /// </summary>
    public int to_id;

    /// <summary>
    /// send items
    /// </summary>
    public List<SyretixTradeItemApiParam> send_items;

    /// <summary>
    /// want items
    /// </summary>
    public List<SyretixTradeItemApiParam> want_items;

    /// <summary>
    /// ß¤¤
    /// </summary>
    public SyretixTradeDataApiParam()
	{
	}

    /// <summary>
    /// JSON¤Ø½ñ¤­½Ð¤¹¡¢
    /// </summary>
    /// <param name="writer">LitJson¤ÎJSONí¯¤¤¤Û</param>
    public void writeJson(JsonWriter writer)
    {
        // This opens its own object, so the caller must have just written a property name or be at
        // the top level.
        writer.WriteObjectStart();
        writer.WritePropertyName("id");
        writer.Write(id);
        writer.WritePropertyName("from_id");
        writer.Write(from_id);
        writer.WritePropertyName("to_id");
        writer.Write(to_id);

        writer.WritePropertyName("send_items");
        writer.WriteArrayStart();
        // A null list is still written as an empty array, so send_items appears in the output
        // either way.
        if (send_items != null)
        {
            foreach (SyretixTradeItemApiParam data in send_items)
            {
                // Each item writes prize_type, prize_item and prize_value as its own object inside
                // the array.
                data.writeJson(writer);
            }
        }
        writer.WriteArrayEnd();

        writer.WritePropertyName("want_items");
        writer.WriteArrayStart();
        // want_items is handled like send_items: when it is null, "want_items": [] is written.
        if (want_items != null)
        {
            foreach (SyretixTradeItemApiParam data in want_items)
            {
                data.writeJson(writer);
            }
        }
        writer.WriteArrayEnd();
        // Closing here balances the object opened at the start, after both arrays are closed.
        writer.WriteObjectEnd();
    }
}
