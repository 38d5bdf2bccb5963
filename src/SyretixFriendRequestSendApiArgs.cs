/*
 * Request arguments naming one friend by an unsigned id, written as a single JSON property.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤èÀßApi
/// </summary>
[Serializable]
public class SyretixFriendRequestSendApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ²È¶°¸ÇÕ ¡ßfriend_id
    /// </summary>
    public uint friend_id;

    public SyretixFriendRequestSendApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("friend_id");
        // The uint passes through its decimal text into a long, so the full unsigned range is
        // written intact.
        writer.Write(System.Int64.Parse(friend_id.ToString()));
    }
}
