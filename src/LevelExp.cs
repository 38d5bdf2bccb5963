/*
 * Maps a level to its exp value, both kept in the attribute store, and keys each record by level
 * through pkey.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class LevelExp : MasterData
{
    public uint level
    {
        get { return Convert.ToUInt32(__getattr("level",0)); }
        set { __setattr("level",value); }
    }
    public uint exp
    { 
        get { return Convert.ToUInt32(__getattr("exp",0)); }
        set { __setattr("exp",value); }
    }
    public override uint pkey()
    { 
        return level;
    }
	
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        level       = jData.getUint("level");
        // The checked cast makes a negative exp in the data throw OverflowException.
        exp         = checked((uint)jData.getInt("exp"));
    }
}
