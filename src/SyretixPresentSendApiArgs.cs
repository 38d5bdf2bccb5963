/*
 * Request arguments sending one present to a user, made of an unsigned user id and a nested
 * PresentItem, written as an id property followed by a nested present object.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥×¥ì¥¼¥ó¥ÈÁ÷САPI
/// </summary>
[Serializable]
public class SyretixPresentSendApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ¥×¥ì¥¼¥ó¥ÈpackageÃã¤°¤Î¼èù¼¦·ù¥æ¡¼¥¶ID
    /// </summary>
    public uint user_id;

    /// <summary>
    /// ¼èù¼¦·ùÉÕ¤-¥×¥ì¥¼¥ó¥Ètable(json)
    /// </summary>
    public PresentItem present;

    public SyretixPresentSendApiArgs()
    {
        // The item is created up front, so the nested object can be written without the caller
        // assigning one.
        this.present = new PresentItem();
    }

    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("user_id");
        // The uint user id is converted to a 64-bit long, which keeps values above int.MaxValue
        // intact.
        writer.Write(System.Int64.Parse(user_id.ToString()));
        
        writer.WritePropertyName("present");
        // Produces "present": {"prize_type": t, "prize_value": v}, reading both ints from the
        // nested item.
        writer.WriteObjectStart();
        writer.WritePropertyName("prize_type");
        writer.Write(present.prize_type);
        writer.WritePropertyName("prize_value");        
        writer.Write(present.prize_value);
        writer.WriteObjectEnd();
    }

    /// <summary>
    /// ¥×¥ì¥¼¥ó¥È¾ðÊó
    /// </summary>
    [Serializable]
    public class PresentItem
    {
        /// <summary>
        /// ¥×¥ì¥¼¥ó¥È¼ïÊÌ
        /// </summary>
        public int prize_type;

        /// <summary>
        /// ¥×¥ì¥¼¥ó¥È¸À§î
        /// </summary>
        public int prize_value;
    }
}
