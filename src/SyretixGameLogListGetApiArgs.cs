/*
 * Request arguments for a paged list filtered by a type number, written as three JSON properties.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥í¥°¥êØÛ¤¹¤¤òÓi?¾¦´çÈ÷¹ß
/// </summary>
[System.Serializable]
public class SyretixGameLogListGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// type
    /// </summary>
    public int type;
    /// <summary>
    /// offset
    /// </summary>
    public int offset;
    /// <summary>
    /// limit
    /// </summary>
    public int limit;

    public SyretixGameLogListGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // Key order is type, offset, limit; all three are 0 unless set, since the constructor
        // assigns nothing.
        writer.WritePropertyName("type");
        writer.Write(type);
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}
