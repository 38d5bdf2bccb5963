/*
 * Describes one item in a trade as a prize triple (prize_type, prize_item, prize_value) plus an
 * equip sub-object. The three ints read as 0 when absent or not castable, and they can be
 * overwritten in the JSON. toApiArg copies just those three ints into a SyretixTradeItemApiParam,
 * which is how APIRespTradeData.toApiArg builds its item lists.
 */
namespace SysaTra
{
    using System;
    
    
    [System.SerializableAttribute()]
    public class APIRespTradeItem : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespTradeItem(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                // Every element wrapped by APIRespTradeData's item converters passes through this
                // check.
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int prize_type
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "prize_type")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            // Assignment replaces or adds prize_type in the wrapped JSON, and toApiArg picks up
            // the new value.
            set
           { _resp["prize_type"] = value; }
        }
        
        public int prize_item
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "prize_item")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["prize_item"] = value; }
        }
        
        public int prize_value
        {
            get
            {
                int ret = default(int);
                try
                {
                    // A prize_value of 0 is also what a missing or non-integer field yields,
                    // because the catch hides the failure.
                    ret = ((int)(getJsonField(_resp, "prize_value")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["prize_value"] = value; }
        }
        
        public APIRespEquipment equip
        {
            get
            {
                // There is no setter and no fallback. On every read, the equip JsonData, or the
                // logged null when the key is absent, goes straight to the APIRespEquipment
                // constructor.
                return new APIRespEquipment(getJsonField(_resp, "equip"));
            }
        }
        
        public SyretixTradeItemApiParam toApiArg()
        {
            APIRespTradeItem _myself = this;
            // equip is not copied, so the parameter carries only the three prize ints, and any
            // missing one is sent as 0.
            SyretixTradeItemApiParam ret = new SyretixTradeItemApiParam();
            ret.prize_type = _myself.prize_type;
            ret.prize_item = _myself.prize_item;
            ret.prize_value = _myself.prize_value;
            return ret;
        }
        
        public LitJson.JsonData Json
        {
            get
            {
                return _resp;
            }
        }
        
        public bool contains(string key)
        {
            return ((System.Collections.IDictionary)(_resp)).Contains(key);
        }
        
        public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
        {
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if21;
                if21 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if21);
                UnityEngine.Debug.LogError(if21);
                TestFlightSDK.Log(if21);
                return null;
            }
        }
    }
}
