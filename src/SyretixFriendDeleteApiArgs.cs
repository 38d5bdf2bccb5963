/*
 * Request arguments naming one friend by an unsigned id, written as a single JSON property.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°É÷¤¹¤¤ï¥ï¡¼¤¤è¶°ApiÍÑ
/// </summary>
[Serializable]
public class SyretixFriendDeleteApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ²È¶°¸ÇÕ¤¤ô¤¤¿Þ
    /// </summary>
    public uint friend_id;

    public SyretixFriendDeleteApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("friend_id");
        // The uint is converted to a 64-bit long, so an id such as 3000000000 is written
        // unchanged.
        writer.Write(System.Int64.Parse(friend_id.ToString()));
    }
}
