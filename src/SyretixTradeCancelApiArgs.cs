/*
 * Request arguments naming one trade by its integer id, written as the single JSON property
 * trade_id.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥ÄÀß¼¼ô¤½ê¤±ÍÑ
/// </summary>
[Serializable]
public class SyretixTradeCancelApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ¥È¥ì¡¼¥Ä½¤¤£É
    /// </summary>
    public int trade_id;

    public SyretixTradeCancelApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("trade_id");
        // trade_id is 0 unless it is set.
        writer.Write(trade_id);
    }
}
