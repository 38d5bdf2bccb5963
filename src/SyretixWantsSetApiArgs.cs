/*
 * Request arguments listing wanted items, each a type number and an unsigned id, written as a
 * "wants" array of objects.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ÍÑµÁ¤¤ä¤·¤¤íñ
/// </summary>
[Serializable]
public class SyretixWantsSetApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ÍÑµÁ¤¤ä¤·¤¤ô¤¤Û°
    /// </summary>
    [Serializable]
    public class WantItem
    {
        /// <summary>
        /// ÍÑµÁ¤¤ä¤·¤¤ô¤¤Û°¤±¡¼¡¼¡¼¡¼¥¯¥é¥¹ÎÎ¤Ñ
        /// </summary>
        public int item_type;

        /// <summary>
        /// ÍÑµÁ¤¤ä¤·¤¤½¤¤£É
        /// </summary>
        public uint item_id;

        public WantItem()
        {
        }

        /// <summary>
        /// This read-only view casts item_type to APIItemType; the cast does not check that the
        /// number is a defined member.
        /// </summary>
        public APIItemType type
        {
            get
            {
                return (APIItemType)item_type;
            }
        }
    }

    /// <summary>
    /// ÍÑµÁ¤¤ä¤·¤¤ô¤¤Û°¤¤ñÙ
    /// </summary>
    public WantItem[] wants;

    public SyretixWantsSetApiArgs()
    {
        // The array starts empty, so an untouched request sends "wants": [].
        this.wants = new WantItem[0];
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("wants");
        writer.WriteArrayStart();
        foreach (WantItem w in wants)
        {
            writer.WriteObjectStart();
            writer.WritePropertyName("item_type");
            writer.Write(w.item_type);
            writer.WritePropertyName("item_id");
            // The uint id goes out as a 64-bit long, so 3000000000 is written as 3000000000.
            writer.Write(System.Int64.Parse(w.item_id.ToString()));
            writer.WriteObjectEnd();
        }
        writer.WriteArrayEnd();
    }
}
