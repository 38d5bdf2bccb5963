/*
 * Paging request arguments with offset and limit, written as two JSON properties in that order.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥×¥ì¥¼¥ó¥ÈÊ¹Ãè¼èÆÀAPI
/// </summary>
[Serializable]
public class SyretixPresentListGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// offset
    /// </summary>
    public int offset;

    /// <summary>
    /// limit
    /// </summary>
    public int limit;
    
    public SyretixPresentListGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // Nothing is preset, so both values default to 0.
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}
