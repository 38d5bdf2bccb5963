/*
 * Defines an item record whose values live in the base class attribute store. Each getter reads
 * its key through __getattr with a zero, false or empty default and converts the result, and each
 * setter writes back through __setattr. load fills every property from a JsonValueGetter after the
 * base class has loaded its own fields. Two nested comparers let a non-generic sort order items by
 * either buy price.
 */
using System;
using UnityEngine;
using System.Collections;
using LitJson;

[System.Serializable]
public class ItemMaster : NamedMasterData
{
    public uint effect
    {
        get { return Convert.ToUInt32(__getattr("effect",0)); }
        set { __setattr("effect",value); }
    }
    
    public int effect_point
    {
        get { return Convert.ToInt32(__getattr("effect_point",0)); }
        set { __setattr("effect_point",value); }
    }
    
    public uint effect_minutes
    {
        get { return Convert.ToUInt32(__getattr("effect_minutes",0)); }
        set { __setattr("effect_minutes",value); }
    }
    
    public uint buy_price_v
    {
        get { return Convert.ToUInt32(__getattr("buy_price_v",0)); }
        set { __setattr("buy_price_v",value); }
    }
    
    public uint buy_price_r
    {
        get { return Convert.ToUInt32(__getattr("buy_price_r",0)); }
        set { __setattr("buy_price_r",value); }
    }

    public uint schedule_master_id
    {
        get { return Convert.ToUInt32(__getattr("schedule_master_id",0)); }
        set { __setattr("schedule_master_id",value); }
    }

    public uint sell_price
    {
        get { return Convert.ToUInt32(__getattr("sell_price",0)); }
        set { __setattr("sell_price",value); }
    }
    
    public string thumb
    {
        get { return (string)__getattr("thumb",string.Empty); }
        set { __setattr("thumb",value); }
    }
    public int txt_tmid
    {
        get { return Convert.ToInt32(__getattr("txt_tmid",0)); }
        set { __setattr("txt_tmid",value); }
    }

    public bool can_send
    {
        get { return Convert.ToBoolean(__getattr("can_send",false)); }
        set { __setattr("can_send",value); }
    }

    public int osusume
    {
        get { return Convert.ToInt32(__getattr("osusume",0)); }
        set { __setattr("osusume",value); }
    }
    
    /// <summary>
    /// Calls base.load first so inherited fields are set before this type's keys. txt_tmid and
    /// osusume are read with getUint and cast to int because their properties are signed.
    /// </summary>
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        effect              = jData.getUint("effect");
        effect_point        = jData.getInt("effect_point");
        effect_minutes      = jData.getUint("effect_minutes");
        buy_price_v         = jData.getUint("buy_price_v");
        buy_price_r         = jData.getUint("buy_price_r");
        schedule_master_id  = jData.getUint("schedule_master_id");
        sell_price          = jData.getUint("sell_price");
        txt_tmid            = (int)jData.getUint("txt_tmid");
        thumb               = jData.getString("thumb");
        can_send            = jData.getBool("can_send");
        osusume             = (int)jData.getUint("osusume");
    }
    
    [System.Serializable]
    public class BuyPriceVComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Orders items ascending by buy_price_v: for prices 300 and 120 it returns 180, so the
        /// first item sorts after the second. Both arguments must be ItemMaster, or the casts throw
        /// InvalidCastException. Under checked, a price above int.MaxValue, or a difference outside
        /// the int range, throws OverflowException.
        /// </summary>
        public virtual int Compare(object x,object y)
        {
            ItemMaster item0 = (ItemMaster)x;
            ItemMaster item1 = (ItemMaster)y;
            return checked((int)item0.buy_price_v - (int)item1.buy_price_v);
        }
    }
    
    [System.Serializable]
    public class BuyPriceRComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Same ordering as BuyPriceVComparer, but by buy_price_r, with the same cast and overflow
        /// rules.
        /// </summary>
        public virtual int Compare(object x,object y)
        {
            ItemMaster item0 = (ItemMaster)x;
            ItemMaster item1 = (ItemMaster)y;
            return checked((int)item0.buy_price_r - (int)item1.buy_price_r);
        }
    }
    
    /// <summary>
    /// No member is given a value, so they take 0 to 3 in declaration order.
    /// </summary>
    [System.Serializable]
    public enum EffectType
    {
        RESTORE_AP,
        RESTORE_FDP,
        TICKET,
        PACKAGE_DEAL
    }
}
