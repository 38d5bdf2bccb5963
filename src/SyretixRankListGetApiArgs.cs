using System;

using MobageUnity;
using LitJson;

/// <summary>
/// £Þ£Ù£Û£á çÃ½Ç»éÆÀ««ê¼èÆÀ³¿Ñ³Ú°Ì³Ú°
/// </summary>
[Serializable]
public class SyretixRankListGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// BP level
    /// </summary>
    public int bp_level;
    /// <summary>
    /// offset
    /// </summary>
    public int offset;
    /// <summary>
    /// limit
    /// </summary>
    public int limit;

    public SyretixRankListGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // Writes bp_level, then offset, then limit. All three default to 0.
        writer.WritePropertyName("bp_level");
        writer.Write(bp_level);
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}
