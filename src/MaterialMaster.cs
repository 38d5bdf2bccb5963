/*
 * Adds one attribute-backed target_parameter value to a named master record and reads it from the
 * JSON after the base fields.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class MaterialMaster : NamedMasterData
{
    public uint target_parameter
    {
        get { return Convert.ToUInt32(__getattr("target_parameter",0)); }
        set { __setattr("target_parameter",value); }
    }
    
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        target_parameter = jData.getUint("target_parameter");
    }
}
