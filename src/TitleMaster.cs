/*
 * Describes a named title with a text id, a condition code, two condition values and an effect,
 * all in the base attribute store. txt_tmid is kept as a plain number, not a TextMasterField, so
 * reading it never looks up text.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class TitleMaster : NamedMasterData {
    public uint txt_tmid
    {
        get { return Convert.ToUInt32(__getattr("txt_tmid",0)); }
        set { __setattr("txt_tmid",value); }
    }

    public uint condition
    {
        get { return Convert.ToUInt32(__getattr("condition",0)); }
        set { __setattr("condition",value); }
    }
    
    public int value0
    {
        get { return Convert.ToInt32(__getattr("value0",0)); }
        set { __setattr("value0",value); }
    }
    
    public int value1
    {
        get { return Convert.ToInt32(__getattr("value1",0)); }
        set { __setattr("value1",value); }
    }

    public int effect
    {
        get { return Convert.ToInt32(__getattr("effect",0)); }
        set { __setattr("effect",value); }
    }

    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        // txt_tmid and condition are read as signed ints and cast under checked, so a negative
        // value throws OverflowException.
        txt_tmid        = checked((uint)jData.getInt("txt_tmid"));
        condition       = checked((uint)jData.getInt("condition"));
        value0          = jData.getInt("value0");
        value1          = jData.getInt("value1");
        effect          = jData.getInt("effect");
    }
}
