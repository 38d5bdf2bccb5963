/*
 * Paging request arguments with offset and limit, written as two JSON properties in that order.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤É÷¿Þ¤±¡¼¡¼¡¼¡¼¡¼¡¼¤¤
/// </summary>
[Serializable]
public class SyretixFriendRequestGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// Û®¤ª¤¤
    /// </summary>
    public int offset;

    /// <summary>
    /// Ë®¤ó¤µ¤¤³Ú°ì
    /// </summary>
    public int limit;

    public SyretixFriendRequestGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // Without assignments both values are 0; nothing presets the limit here.
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}
