/*
 * Holds the rewards for one login day: gatya_pt, gold, and an item id with its count. Each is
 * stored in the base attribute store and filled by load. pkey returns day, so the day number is
 * the record's key.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class LoginBonusMaster : MasterData {
    public uint day
    {
        get { return Convert.ToUInt32(__getattr("day",0)); }
        set { __setattr("day",value); }
    }
    public uint gatya_pt
    {
        get { return Convert.ToUInt32(__getattr("gatya_pt",0)); }
        set { __setattr("gatya_pt",value); }
    }
    public uint gold
    { 
        get { return Convert.ToUInt32(__getattr("gold",0)); }
        set { __setattr("gold",value); }
    }
    public uint item_master_id
    {
        get { return Convert.ToUInt32(__getattr("item_master_id",0)); }
        set { __setattr("item_master_id",value); }
    }
    public uint item_num
    {
        get { return Convert.ToUInt32(__getattr("item_num",0)); }
        set { __setattr("item_num",value); }
    }
    public override uint pkey()
    { 
        return day;
    }
	
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        day            = jData.getUint("day");
        // gatya_pt is read as a signed int and cast under checked, so a negative value throws
        // OverflowException rather than wrapping.
        gatya_pt       = checked((uint)jData.getInt("gatya_pt"));
        gold           = jData.getUint("gold");
        item_master_id = jData.getUint("item_master_id");
        item_num       = jData.getUint("item_num");
    }
}
