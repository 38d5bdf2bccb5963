/*
 * Stores four signed values in the base attribute store: an effect code, two effect values and a
 * condition value, each read with getInt after base.load. Unlike LevelExp and LoginBonusMaster, it
 * does not override pkey, so its key comes from MasterData.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class TitleEffectMaster : MasterData {
    public int effect
    {
        get { return Convert.ToInt32(__getattr("effect",0)); }
        set { __setattr("effect",value); }
    }
    
    public int effect_value0
    {
        get { return Convert.ToInt32(__getattr("effect_value0",0)); }
        set { __setattr("effect_value0",value); }
    }
    
    public int effect_value1
    {
        get { return Convert.ToInt32(__getattr("effect_value1",0)); }
        set { __setattr("effect_value1",value); }
    }

    public int condition_value
    {
        get { return Convert.ToInt32(__getattr("condition_value",0)); }
        set { __setattr("condition_value",value); }
    }

    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        effect          = jData.getInt("effect");
        effect_value0   = jData.getInt("effect_value0");
        effect_value1   = jData.getInt("effect_value1");
        condition_value = jData.getInt("condition_value");
    }
}
