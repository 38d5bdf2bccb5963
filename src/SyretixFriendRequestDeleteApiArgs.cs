/*
 * Request arguments naming one friend request by an unsigned friend id, written as a single JSON
 * property.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤ê¥¯¥¨¥¹¥Èº¤¼ApiÍÑ
/// </summary>
[Serializable]
public class SyretixFriendRequestDeleteApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ²È¶°¸ÇÕ¤¤ô¤¤¿Þ
    /// </summary>
    public uint friend_id;

    public SyretixFriendRequestDeleteApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("friend_id");
        // The id is written as a 64-bit long, so 4000000000 stays 4000000000.
        writer.Write(System.Int64.Parse(friend_id.ToString()));
    }
}
