/*
 * Keeps a schedule entry: a comment held as a TextMasterField, two unsigned jump values, and a
 * start and end time. All of them are loaded from JSON after the base fields.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScheduleMaster : MasterDataWithID
{
    TextMasterField __comment = new TextMasterField(0);
    
    public uint comment_tmid
    {
        get { return __comment.tmid; }
        set
        {
            __comment = new TextMasterField(value);
            // Unlike MissionMaster, which drops the suffix, this stores the id under the key
            // comment_tmid itself.
            __setattr("comment_tmid",__comment.tmid);
        }
    }
    public string comment
    {
        get { return __comment.text; }
    }

    public uint jump_to
    {
        get { return Convert.ToUInt32(__getattr("jump_to",0)); }
        set { __setattr("jump_to",value); }
    }
    
    public uint jump_param
    {
        get { return Convert.ToUInt32(__getattr("jump_param",0)); }
        set { __setattr("jump_param",value); }
    }

    public DateTime start_time
    {
        // The stored value is unboxed as DateTime, with DateTime.MaxValue passed as the default,
        // so anything else under the key throws InvalidCastException.
        get { return (DateTime)__getattr("start_time",DateTime.MaxValue); }
        set { __setattr("start_time",value); }
    }

    public DateTime end_time
    {
        get { return (DateTime)__getattr("end_time",DateTime.MaxValue); }
        set { __setattr("end_time",value); }
    }
    
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        comment_tmid         = jData.getUint("comment_tmid");
        jump_to              = jData.getUint("jump_to");
        jump_param           = jData.getUint("jump_param");
        start_time           = jData.getDateTime("start_time");
        end_time             = jData.getDateTime("end_time");
    }
}
