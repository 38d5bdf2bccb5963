/*
 * Request arguments naming one player by id, written as the single JSON property player_id.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SOCIAL_001/ÏÂÀ®¼èÆÀ Api¤µ¤ó
/// </summary>
[Serializable]
public class SyretixProfileGetApiArgs : SyretixApiArguments
{
	public int player_id;
	
    /// <summary>
    /// ,µ,µ¶ä³Ú°ì
    /// </summary>
    public SyretixProfileGetApiArgs()
    {
    }

	protected override void __to_json(JsonWriter writer)
	{
        // player_id is 0 unless it is set.
        writer.WritePropertyName("player_id");
        writer.Write(player_id);
	}
}
