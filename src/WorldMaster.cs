/*
 * Adds one attribute-backed unsigned number to a named master record, read from the JSON after the
 * base fields.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class WorldMaster : NamedMasterData {
    public uint number
    {
        get { return Convert.ToUInt32(__getattr("number",0)); }
        set { __setattr("number",value); }
    }
    
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        number = jData.getUint("number");
    }
}
