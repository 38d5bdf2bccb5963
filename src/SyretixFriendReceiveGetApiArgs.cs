/*
 * Paging request arguments with offset and limit, written as two JSON properties in that order.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤ê¥¯¥¨¥¹¥È¥ê¥¹¥È¼èÆÀ
/// </summary>
[Serializable]
public class SyretixFriendReceiveGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// Û®¤ª¤¤
    /// </summary>
    public int offset;

    /// <summary>
    /// Ë®¤ó¤µ¤¤³Ú°ì
    /// </summary>
    public int limit;

    public SyretixFriendReceiveGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // Neither value is preset, so both go out as 0 unless the caller sets them.
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}
