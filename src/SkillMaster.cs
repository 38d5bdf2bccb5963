/*
 * Adds one attribute-backed unsigned effect value to a named master record, read from the JSON
 * after the base fields.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class SkillMaster : NamedMasterData
{
    public uint effect
    {
        get { return Convert.ToUInt32(__getattr("effect",0)); }
        set { __setattr("effect",value); }
    }
    
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        effect = jData.getUint("effect");
    }
}
