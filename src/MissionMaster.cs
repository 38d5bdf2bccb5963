/*
 * Describes a mission record whose numeric settings sit in the base attribute store, like the
 * other master types. Six text fields are held as TextMasterField objects that carry a text id and
 * resolve the Japanese string on demand. Each *_tmid setter replaces its TextMasterField and
 * mirrors the id into the attribute store under the key without the _tmid suffix, while the getter
 * reads the id from the field. load reads everything from JSON through those setters, so the field
 * and the attribute entry agree.
 */
using System;
using LitJson;

[System.Serializable]
public class MissionMaster : MasterDataWithID
{
    /// <summary>
    /// Each field starts at id 0, so its text reads as an empty string until load or a setter gives
    /// it a real id.
    /// </summary>
    TextMasterField __title       = new TextMasterField(0);
    TextMasterField __description = new TextMasterField(0);
    TextMasterField __text1       = new TextMasterField(0);
    TextMasterField __text2       = new TextMasterField(0);
    TextMasterField __complete_text  = new TextMasterField(0);
    TextMasterField __complete_text2 = new TextMasterField(0);
 
    /// <summary>
    /// round_master_id and number keep uint values in the attribute store, read back through
    /// Convert.ToUInt32 with 0 passed as the default.
    /// </summary>
    public uint round_master_id
    {
        get { return Convert.ToUInt32(__getattr("round_master_id",0)); }
        set { __setattr("round_master_id",value); }
    }

    public uint number
    {
        get { return Convert.ToUInt32(__getattr("number",0)); }
        set { __setattr("number",value); }
    }

    public uint title_tmid
    {
        get { return __title.tmid; }
        set
        {
            // A new field drops any TextMaster cached by the old one, so the next read of title
            // looks up the new id.
            __title = new TextMasterField(value);
            // Stored under the key title, not title_tmid. The getter above never reads this key
            // back.
            __setattr("title",__title.tmid);
        }
    }
    public string title
    {
        // Read-only. Resolves text_ja of the TextMaster with this id, which is looked up once per
        // id and then cached in the field.
        get { return __title.text; }
    }

    public uint description_tmid
    {
        get { return __description.tmid; }
        set {
            __description = new TextMasterField(value);
            __setattr("description",__description.tmid);
        }
    }
    public string description
    {
        get { return __description.text; }
    }

    public uint text1_tmid
    {
        get { return __text1.tmid; }
        set {
            __text1 = new TextMasterField(value);
            __setattr("text1",__text1.tmid);
        }
    }
    public string text1
    {
        get { return __text1.text; }
    }

    public uint text2_tmid
    {
        get { return __text2.tmid; }
        set {
            __text2 = new TextMasterField(value);
            __setattr("text2",__text2.tmid);
        }
    }
    public string text2
    {
        get { return __text2.text; }
    }

    public uint complete_text_tmid
    {
        get { return __complete_text.tmid; }
        set {
            __complete_text = new TextMasterField(value);
            __setattr("complete_text",__complete_text.tmid);
        }
    }
    public string complete_text
    {
        get { return __complete_text.text; }
    }

    public uint complete_text2_tmid
    {
        get { return __complete_text2.tmid; }
        set {
            __complete_text2 = new TextMasterField(value);
            __setattr("complete_text2",__complete_text2.tmid);
        }
    }
    public string complete_text2
    {
        get { return __complete_text2.text; }
    }

    /// <summary>
    /// The signed values below use Convert.ToInt32 and are read with getInt, unlike the unsigned
    /// ids, which are read with getUint.
    /// </summary>
    public int need_action
    {
        get { return Convert.ToInt32(__getattr("need_action",0)); }
        set { __setattr("need_action",value); }
    }

    public int action_total
    {
        get { return Convert.ToInt32(__getattr("action_total",0)); }
        set { __setattr("action_total",value); }
    }

    public int exp
    {
        get { return Convert.ToInt32(__getattr("exp",0)); }
        set { __setattr("exp",value); }
    }

    public int income_min
    {
        get { return Convert.ToInt32(__getattr("income_min",0)); }
        set { __setattr("income_min",value); }
    }

    public int income_max
    {
        get { return Convert.ToInt32(__getattr("income_max",0)); }
        set { __setattr("income_max",value); }
    }

    public int ranking_point
    {
        get { return Convert.ToInt32(__getattr("ranking_point",0)); }
        set { __setattr("ranking_point",value); }
    }

    public int item_drop_rate
    {
        get { return Convert.ToInt32(__getattr("item_drop_rate",0)); }
        set { __setattr("item_drop_rate",value); }
    }

    public uint item1_drop1
    {
        get { return Convert.ToUInt32(__getattr("item1_drop1",0)); }
        set { __setattr("item1_drop1",value); }
    }

    public uint item1_drop2
    {
        get { return Convert.ToUInt32(__getattr("item1_drop2",0)); }
        set { __setattr("item1_drop2",value); }
    }

    public uint item1_drop3
    {
        get { return Convert.ToUInt32(__getattr("item1_drop3",0)); }
        set { __setattr("item1_drop3",value); }
    }

    public int treasure_drop_rate
    {
        get { return Convert.ToInt32(__getattr("treasure_drop_rate",0)); }
        set { __setattr("treasure_drop_rate",value); }
    }

    public uint treasure_hero1
    {
        get { return Convert.ToUInt32(__getattr("treasure_hero1",0)); }
        set { __setattr("treasure_hero1",value); }
    }

    public uint treasure_hero2
    {
        get { return Convert.ToUInt32(__getattr("treasure_hero2",0)); }
        set { __setattr("treasure_hero2",value); }
    }

    public uint treasure_hero3
    {
        get { return Convert.ToUInt32(__getattr("treasure_hero3",0)); }
        set { __setattr("treasure_hero3",value); }
    }

    public int slot_rate
    {
        get { return Convert.ToInt32(__getattr("slot_rate",0)); }
        set { __setattr("slot_rate",value); }
    }

    /// <summary>
    /// The stored value is cast straight to string, with string.Empty passed as the default, so a
    /// non-string value under bg throws InvalidCastException.
    /// </summary>
    public string bg
    {
        get { return (string)__getattr("bg",string.Empty); }
        set { __setattr("bg",value); }
    }

    public string bgm
    {
        get { return (string)__getattr("bgm",string.Empty); }
        set { __setattr("bgm",value); }
    }
    
    /// <summary>
    /// Sets the six text ids through their setters, so each TextMasterField and its attribute entry
    /// are replaced together. base.load runs first so inherited fields are loaded before this
    /// type's own.
    /// </summary>
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        round_master_id      = jData.getUint("round_master_id");
        number               = jData.getUint("number");
        title_tmid           = jData.getUint("title_tmid");
        description_tmid     = jData.getUint("description_tmid");
        text1_tmid           = jData.getUint("text1_tmid");
        text2_tmid           = jData.getUint("text2_tmid");
        complete_text_tmid   = jData.getUint("complete_text_tmid");
        complete_text2_tmid  = jData.getUint("complete_text2_tmid");

        // Counts, rewards and rates are signed and read with getInt, so negative values pass
        // through unchanged.
        need_action          = jData.getInt("need_action");
        action_total         = jData.getInt("action_total");
        exp                  = jData.getInt("exp");
        income_min           = jData.getInt("income_min");
        income_max           = jData.getInt("income_max");
        ranking_point        = jData.getInt("ranking_point");

        item_drop_rate       = jData.getInt("item_drop_rate");
        // The three item ids, like the three treasure hero ids below, are unsigned and read with
        // getUint.
        item1_drop1          = jData.getUint("item1_drop1");
        item1_drop2          = jData.getUint("item1_drop2");
        item1_drop3          = jData.getUint("item1_drop3");

        treasure_drop_rate   = jData.getInt("treasure_drop_rate");
        treasure_hero1       = jData.getUint("treasure_hero1");
        treasure_hero2       = jData.getUint("treasure_hero2");
        treasure_hero3       = jData.getUint("treasure_hero3");

        slot_rate            = jData.getInt("slot_rate");

        bg                   = jData.getString("bg");
        bgm                  = jData.getString("bgm");
    }
}
