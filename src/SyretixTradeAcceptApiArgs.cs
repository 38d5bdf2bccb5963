/*
 * Request arguments wrapping one trade record, which writes itself as the nested trade object.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥ÄßèÀÍÑ
/// </summary>
[Serializable]
public class SyretixTradeAcceptApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ¥È¥ì¡¼¥Äá¤ê¥ªÜÝÆÄ
    /// </summary>
    public SyretixTradeDataApiParam trade;

    public SyretixTradeAcceptApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("trade");
        // The constructor does not set trade, so it must be assigned before this runs.
        trade.writeJson(writer);
    }
}
