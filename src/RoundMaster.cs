/*
 * Holds a round's area id, number, boss value, and exp and gold amounts, each an unsigned value in
 * the base attribute store. load reads all five with getUint. Each getter converts the stored
 * object with Convert.ToUInt32, passing 0 as the default.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class RoundMaster : MasterDataWithID
{
    public uint area_master_id
    {
        get { return Convert.ToUInt32(__getattr("area_master_id",0)); }
        set { __setattr("area_master_id",value); }
    }

    public uint number
    {
        get { return Convert.ToUInt32(__getattr("number",0)); }
        set { __setattr("number",value); }
    }

    public uint boss
    {
        get { return Convert.ToUInt32(__getattr("boss",0)); }
        set { __setattr("boss",value); }
    }

    public uint exp
    {
        get { return Convert.ToUInt32(__getattr("exp",0)); }
        set { __setattr("exp",value); }
    }

    public uint gold
    {
        get { return Convert.ToUInt32(__getattr("gold",0)); }
        set { __setattr("gold",value); }
    }

    /// <summary>
    /// Runs base.load first so inherited fields are in place before the five round values.
    /// </summary>
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        area_master_id    = jData.getUint("area_master_id");
        number            = jData.getUint("number");
        boss              = jData.getUint("boss");
        exp               = jData.getUint("exp");
        gold              = jData.getUint("gold");
    }
}
