using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥Ä¥ê¥¯¥¨¥¹¥ÈÍÑ
/// </summary>
[Serializable]
public class SyretixTradeRequestApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ¥È¥ì¡¼¥Äß¤¤£É
    /// </summary>
    public SyretixTradeDataApiParam trade;

    public SyretixTradeRequestApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("trade");
        // trade must be set before writing, because it is never created in the constructor.
        trade.writeJson(writer);
    }
}
