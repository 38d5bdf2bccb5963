/*
 * Request arguments holding only a limit, written as the single JSON property limit.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤å¿©/õö¤ó¤¹¤¤ô¥ê¥¯¥¨¥¹¥È
/// </summary>
[Serializable]
public class SyretixFriendSearchApiArgs : SyretixApiArguments
{
    /// <summary>
    /// limit
    /// </summary>
    public int limit;

    public SyretixFriendSearchApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // limit is 0 unless the caller sets it.
        writer.WritePropertyName("limit");
        writer.Write(limit);
    }
}
