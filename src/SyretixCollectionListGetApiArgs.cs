/*
 * Request arguments holding a single user id, written as the only JSON property of the request.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// £á¥Ã¥»¡¼¥¸Ãæ±ÇApi
/// </summary>
[Serializable]
public class SyretixCollectionListGetApiArgs : SyretixApiArguments
{
	public int user_id;
    
    public SyretixCollectionListGetApiArgs() {
    }

    /// <summary>

    /// JSON
    /// </summary>
    protected override void __to_json(JsonWriter writer)
    {
       // user_id is 0 unless it is set.
       writer.WritePropertyName("user_id");
	   writer.Write(user_id);
    }

}
