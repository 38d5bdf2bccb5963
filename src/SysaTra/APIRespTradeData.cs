/*
 * Represents one trade held as JSON: its id, the from and to ids, the send_items and want_items
 * lists, a player sub-object and a creation time. Scalar getters fall back to 0 on a missing or
 * bad field. The item lists become empty arrays when absent, and both are rebuilt as fresh
 * APIRespTradeItem wrappers on each read. FromMe and IsFilled derive flags from these values.
 * toApiArg copies the trade into a SyretixTradeDataApiParam.
 */
namespace SysaTra
{
    using System;
    using System.Collections.Generic;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public partial class APIRespTradeData : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespTradeData(LitJson.JsonData resp)
        {
            // Trade wrappers built by the accept and request responses from a missing "trade" key
            // fail here, because getJsonField hands them null.
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int id
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "id")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["id"] = value; }
        }
        
        public int from_id
        {
            get
            {
                int ret = default(int);
                try
                {
                    // from_id feeds FromMe, so a missing value reads as 0 and is compared as 0.
                    ret = ((int)(getJsonField(_resp, "from_id")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["from_id"] = value; }
        }
        
        public int to_id
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "to_id")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["to_id"] = value; }
        }
        
        public APIRespTradeItem[] send_items
        {
            get
            {
                APIRespTradeData.SendItemsClosure closure = new APIRespTradeData.SendItemsClosure();
                closure.listObj = getJsonField(_resp, "send_items");
                // Each read builds a closure holding the send_items list. If the list is present,
                // it collects SendItemsGenerator's output into a new APIRespTradeItem array. An
                // absent key gives an empty array, which IsFilled and toApiArg treat as no items.
                return (((object)(closure.listObj)) == null ? new APIRespTradeItem[0] : ((APIRespTradeItem[])(Boo.Lang.Builtins.array(typeof(APIRespTradeItem), ((System.Collections.IEnumerable)(new APIRespTradeData.SendItemsGenerator(closure)))))));
            }
        }
        
        public APIRespTradeItem[] want_items
        {
            get
            {
                APIRespTradeData.WantItemsClosure closure = new APIRespTradeData.WantItemsClosure();
                closure.listObj = getJsonField(_resp, "want_items");
                // Follows the same path as send_items but over want_items, with its own closure
                // and generator types so the two lists never share state.
                return (((object)(closure.listObj)) == null ? new APIRespTradeItem[0] : ((APIRespTradeItem[])(Boo.Lang.Builtins.array(typeof(APIRespTradeItem), ((System.Collections.IEnumerable)(new APIRespTradeData.WantItemsGenerator(closure)))))));
            }
        }
        
        public APIRespPlayerObject player
        {
            get
            {
                // The player sub-object is wrapped on every read with whatever getJsonField
                // returns, including the logged null when the key is absent.
                return new APIRespPlayerObject(getJsonField(_resp, "player"));
            }
            set
           { throw new System.Exception(("cannot assign to " + "player")); }
        }
        
        public bool FromMe
        {
            get
            {
                APIRespTradeData _myself = this;
                // True when the id held by UserData.Instance() equals from_id. For example, mId 42
                // and from_id 42 give true. A missing from_id, read as 0, gives false for any
                // nonzero mId.
                return (UserData.Instance().mId == _myself.from_id);
            }
        }
        
        public bool IsFilled
        {
            get
            {
                APIRespTradeData _myself = this;
                // Requires both sides to be non-empty. send_items is checked first, and want_items
                // is only built when that check passes. An empty offer with 3 wanted items
                // therefore gives false without reading want_items.
                bool ret = (((System.Array)(_myself.send_items)).Length > 0);
                if (ret)
                {
                    ret = (((System.Array)(_myself.want_items)).Length > 0);
                }
                return ret;
            }
        }
        
        public System.DateTime c_time
        {
            get
            {
                APIRespTradeData _myself = this;
                // The creation time is parsed from the c_time key by JsonValueGetter over the same
                // JSON.
                return new JsonValueGetter(_myself.Json).getDateTime("c_time");
            }
        }
        
        public SyretixTradeDataApiParam toApiArg()
        {
            APIRespTradeData _myself = this;
            // Scalars are copied first, then both item lists are filled in their JSON order. A
            // missing list ends up as an empty List, never null.
            SyretixTradeDataApiParam ret = new SyretixTradeDataApiParam();
            ret.id = _myself.id;
            ret.from_id = _myself.from_id;
            ret.to_id = _myself.to_id;
            ret.send_items = new System.Collections.Generic.List<SyretixTradeItemApiParam>();
            ret.want_items = new System.Collections.Generic.List<SyretixTradeItemApiParam>();
            int index = 0;
            APIRespTradeItem ud;
            // The array is read once into a local because every send_items access re-parses the
            // JSON into a new array.
            APIRespTradeItem[] array73 = _myself.send_items;
            uint len71 = ((uint)(((System.Array)(array73)).Length));
            // The index runs from 0 to length minus one. Both sides widen to long for the
            // comparison, and the checked increment throws on overflow instead of wrapping.
            while ((((long)(index)) < ((long)(len71))))
            {
                ud = array73[index];
                // Each trade item contributes only prize_type, prize_item and prize_value through
                // its own toApiArg.
                ret.send_items.Add(ud.toApiArg());
                index = checked((index + 1));
            }
            index = 0;
            APIRespTradeItem ui;
            APIRespTradeItem[] array74 = _myself.want_items;
            uint len72 = ((uint)(((System.Array)(array74)).Length));
            while ((((long)(index)) < ((long)(len72))))
            {
                ui = array74[index];
                ret.want_items.Add(ui.toApiArg());
                index = checked((index + 1));
            }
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
                string if20;
                if20 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if20);
                UnityEngine.Debug.LogError(if20);
                TestFlightSDK.Log(if20);
                return null;
            }
        }
        
        /// <summary>
        /// Carries the send_items JsonData from the getter to SendItemsGenerator; WantItemsClosure
        /// plays the same role for want_items.
        /// </summary>
        [System.SerializableAttribute()]
        internal class SendItemsClosure
        {
            
            internal LitJson.JsonData listObj;
            
            public SendItemsClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal class WantItemsClosure
        {
            
            internal LitJson.JsonData listObj;
            
            public WantItemsClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class SendItemsGenerator : Boo.Lang.GenericGenerator<APIRespTradeItem>
        {
            
            internal APIRespTradeData.SendItemsClosure closure;
            
            public SendItemsGenerator(APIRespTradeData.SendItemsClosure closure)
            {
                this.closure = closure;
            }
            
            public override System.Collections.Generic.IEnumerator<APIRespTradeItem> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespTradeItem>
            {
                /// <summary>
                /// The converter passed to JsonListEnumerator wraps an element in a new
                /// APIRespTradeItem.
                /// </summary>
                public Enumerator(APIRespTradeData.SendItemsClosure closure) : base(closure.listObj, o => new APIRespTradeItem(o)) { }
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class WantItemsGenerator : Boo.Lang.GenericGenerator<APIRespTradeItem>
        {
            
            internal APIRespTradeData.WantItemsClosure closure;
            
            public WantItemsGenerator(APIRespTradeData.WantItemsClosure closure)
            {
                this.closure = closure;
            }
            
            public override System.Collections.Generic.IEnumerator<APIRespTradeItem> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespTradeItem>
            {
                public Enumerator(APIRespTradeData.WantItemsClosure closure) : base(closure.listObj, o => new APIRespTradeItem(o)) { }
            }
        }
    }
}
