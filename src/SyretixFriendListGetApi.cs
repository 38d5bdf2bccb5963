/*
 * Paging request arguments with offset and limit, plus a subclass that adds a user id; the
 * subclass calls the base writer first and then appends its own key.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤ß¡¼é¤¤ê¥¹¥È¼èÆÀApi
/// </summary>
[Serializable]
public class SyretixFriendListGetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// Û®¤ª¤¤
    /// </summary>
    public int offset;

    /// <summary>
    /// Ë®¤ó¤µ¤¤³Ú°ì
    /// </summary>
    public int limit;

    public SyretixFriendListGetApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // Both values default to 0, since the constructor sets nothing.
        writer.WritePropertyName("offset");
        writer.Write(offset);
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}

/// <summary>
/// ¡ü¥¤¥Æ¥à°ìÍ÷Information¼èÆÀ (½ü³°)
/// </summary>
[Serializable]
public class SyretixFriendListGetApiArgsEx : SyretixFriendListGetApiArgs
{
    /// <summary>
    /// {õ¤é¤ó¤Î¥ê¥¹¥È¼èÆÀ¤¤³Ú°ì³Ú°ì
    /// </summary>
    public int user_id;

    public SyretixFriendListGetApiArgsEx()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // The base call comes first, so the keys go out as offset, limit, user_id; leaving it out
        // would drop the paging values.
        base.__to_json(writer);
        writer.WritePropertyName("user_id");
        writer.Write(user_id);
    }
}
