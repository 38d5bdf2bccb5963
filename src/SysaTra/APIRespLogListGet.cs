/*
 * Wraps one player log reply as typed properties over a shared JsonData. Number and string getters
 * read through getJsonField inside a try and fall back to 0 or null. Their setters write straight
 * into the JSON, so later reads see the new value. Object getters build a new wrapper from the
 * nested JSON on each read, and assigning to them throws. The wants list is collected through
 * WantsClosure and WantsGenerator, and titleMaster derives its result from title through MasterDB.
 */
namespace SysaTra
{
    using System;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public partial class APIRespLogListGet : APIResponseBaseClass
    {
        
        /// <summary>
        /// Every getter and setter works on this one object. Json returns it as is, so changes made
        /// through it show up in later reads.
        /// </summary>
        private LitJson.JsonData _resp;
        
        /// <summary>
        /// Wraps a player log reply. Scalar getters return 0 or null when a field is missing, and
        /// nested wrappers share the same JSON rather than copying it.
        /// </summary>
        public APIRespLogListGet(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int title
        {
            get
            {
                int ret = default(int);
                // A missing key gives null, and the int cast on null throws, so it lands in the
                // catch and the getter returns 0.
                try
                {
                    ret = ((int)(getJsonField(_resp, "title")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            // Writes into the shared JSON, which also changes what titleMaster looks up.
            set
           { _resp["title"] = value; }
        }
        
        public string comment_id
        {
            get
            {
                string ret = null;
                try
                {
                    // A missing key or a failed cast leaves ret at null, so callers can't tell a
                    // missing comment_id from one that failed to read.
                    ret = ((string)(getJsonField(_resp, "comment_id")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["comment_id"] = value; }
        }
        
        public APIRespWantItem[] wants
        {
            get
            {
                APIRespLogListGet.WantsClosure closure = new APIRespLogListGet.WantsClosure();
                // Each read walks the list again and makes new APIRespWantItem objects, so keep
                // the array rather than reading wants inside a loop.
                closure.listObj = getJsonField(_resp, "wants");
                // A missing "wants" key gives an empty array rather than null.
                return (((object)(closure.listObj)) == null ? new APIRespWantItem[0] : ((APIRespWantItem[])(Boo.Lang.Builtins.array(typeof(APIRespWantItem), ((System.Collections.IEnumerable)(new APIRespLogListGet.WantsGenerator(closure)))))));
            }
        }
        
        public APIRespLogListGetEquip equip
        {
            get
            {
                // If "equip" is missing, getJsonField returns null and this constructor throws;
                // the catch used by the scalar fields is not applied here.
                return new APIRespLogListGetEquip(getJsonField(_resp, "equip"));
            }
            // Nested objects can't be replaced through this wrapper. The exception text names the
            // property, here "cannot assign to equip".
            set
           { throw new System.Exception(("cannot assign to " + "equip")); }
        }
        
        public APIRespPvpRecrod battlecounts
        {
            get
            {
                // Same as equip: a missing "battlecounts" key passes null to the constructor,
                // outside any catch.
                return new APIRespPvpRecrod(getJsonField(_resp, "battlecounts"));
            }
            set
           { throw new System.Exception(("cannot assign to " + "battlecounts")); }
        }
        
        public APIRespEquipment special
        {
            get
            {
                return new APIRespEquipment(getJsonField(_resp, "special"));
            }
            set
           { throw new System.Exception(("cannot assign to " + "special")); }
        }
        
        public int gatya_pt
        {
            get
            {
                int ret = default(int);
                try
                {
                    // A missing key and a real 0 both read as 0; use contains("gatya_pt") to tell
                    // them apart.
                    ret = ((int)(getJsonField(_resp, "gatya_pt")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["gatya_pt"] = value; }
        }
        
        public int rank
        {
            get
            {
                int ret = default(int);
                try
                {
                    // A missing rank also reads as 0, as with gatya_pt.
                    ret = ((int)(getJsonField(_resp, "rank")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["rank"] = value; }
        }
        
        public APIRespLogListRankData rankdata
        {
            get
            {
                // Builds a new APIRespLogListRankData on every read, so two reads give two
                // distinct objects.
                return new APIRespLogListRankData(getJsonField(_resp, "rankdata"));
            }
            set
           { throw new System.Exception(("cannot assign to " + "rankdata")); }
        }
        
        public TitleMaster titleMaster
        {
            get
            {
                // title is read twice, once for the zero check and once for the lookup, and each
                // read goes through getJsonField again.
                APIRespLogListGet _myself = this;
                // 0 means no title is set, so no master lookup is made.
                if ((_myself.title == 0))
                {
                    return null;
                }
                // checked keeps a negative title from wrapping to a huge uint; it throws an
                // overflow instead.
                return MasterDB.getTitleMaster(checked(((uint)(_myself.title))));;
            }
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
        
        /// <summary>
        /// Tests the key through the IDictionary view of d and returns the child JsonData. On a
        /// miss it logs "no key &lt;n&gt; found" to three sinks and returns null.
        /// </summary>
        public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
        {
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if10;
                if10 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if10);
                UnityEngine.Debug.LogError(if10);
                TestFlightSDK.Log(if10);
                return null;
            }
        }
        
        /// <summary>
        /// Carries the "wants" list from the getter to WantsGenerator. The getter fills listObj
        /// before the generator is made.
        /// </summary>
        [System.SerializableAttribute()]
        internal class WantsClosure
        {
            
            internal LitJson.JsonData listObj;
            
            public WantsClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class WantsGenerator : Boo.Lang.GenericGenerator<APIRespWantItem>
        {
            
            internal APIRespLogListGet.WantsClosure closure;
            
            public WantsGenerator(APIRespLogListGet.WantsClosure closure)
            {
                this.closure = closure;
            }
            
            /// <summary>
            /// Each call makes a fresh enumerator over the same closure, so the list can be walked
            /// more than once.
            /// </summary>
            public override System.Collections.Generic.IEnumerator<APIRespWantItem> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespWantItem>
            {
                /// <summary>
                /// Each JSON element becomes a new APIRespWantItem over that element.
                /// </summary>
                public Enumerator(APIRespLogListGet.WantsClosure closure) : base(closure.listObj, o => new APIRespWantItem(o)) { }
            }
        }
    }
}
