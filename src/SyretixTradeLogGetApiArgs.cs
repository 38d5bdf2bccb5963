using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥È¥ì¡¼¥Ä¥í¥°¼èµßÍÑ
/// </summary>
[Serializable]
public class SyretixTradeLogGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// Û®¤ª¤¤
    /// </summary>
    public int offset;

    /// <summary>
    /// Ë®¤ó¤µ¤¤³Ú°ì
    /// </summary>
    public int limit;

    public SyretixTradeLogGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        // limit defaults to 0 like offset, so a default request asks for zero rows.
        writer.Write(limit);
    }
}
