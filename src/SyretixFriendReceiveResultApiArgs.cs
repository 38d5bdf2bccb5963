/*
 * Request arguments answering one friend request, made of an unsigned friend id and an accept
 * flag, written as two JSON properties.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤ê¥¯¥¨¥¹¥È¤Ø¤Î±þéåÍÑ
/// </summary>
[Serializable]
public class SyretixFriendReceiveResultApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ²È¶°¸ÇÕ¤¤ô¤¤¿Þ
    /// </summary>
    public uint friend_id;

    /// <summary>
    /// µþéåÉÔÞå¤
    /// </summary>
    public bool accept;

    public SyretixFriendReceiveResultApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("friend_id");
        // The id goes out as a 64-bit long, so large uint values keep their value; accept defaults
        // to false.
        writer.Write(System.Int64.Parse(friend_id.ToString()));
        writer.WritePropertyName("accept");
        writer.Write(accept);
    }
}
