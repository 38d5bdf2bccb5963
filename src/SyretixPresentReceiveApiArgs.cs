/*
 * Request arguments naming one present by its integer id, written as the single JSON property
 * present_id.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥×¥ì¥¼¥ó¥È¼õ¼°api
/// </summary>
[Serializable]
public class SyretixPresentReceiveApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ¼õ¼°¤¹¤¤ØpackageID
    /// </summary>
    public int present_id;

    public SyretixPresentReceiveApiArgs()
    {
    }

    protected override void __to_json(JsonWriter writer)
    {
        // present_id is 0 unless it is set.
        writer.WritePropertyName("present_id");
        writer.Write(present_id);
    }
}
