/*
 * Wraps a trade history reply and exposes its entries as APIRespTradeData. Reading tradelog
 * fetches the list through getJsonField and stores it in a TradeLogClosure. TradeLogGenerator's
 * enumerator then wraps each element while Boo's array builder gathers them. Each read rebuilds
 * the array from the current JSON, so two reads give different arrays.
 */
namespace SysaTra
{
    using System;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public partial class APIRespTradeLogGet : APIResponseBaseClass
    {
        
        /// <summary>
        /// The one piece of state. Getters read from it, and Json returns it unchanged.
        /// </summary>
        private LitJson.JsonData _resp;
        
        /// <summary>
        /// Wraps a trade history reply; the list sits under "tradelog".
        /// </summary>
        public APIRespTradeLogGet(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                // A null reply is rejected before anything is stored.
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public APIRespTradeData[] tradelog
        {
            get
            {
                APIRespTradeLogGet.TradeLogClosure closure = new APIRespTradeLogGet.TradeLogClosure();
                // For a history of four entries, the getter returns four new APIRespTradeData
                // wrappers.
                closure.listObj = getJsonField(_resp, "tradelog");
                // A missing "tradelog" key gives an empty array, not null.
                return (((object)(closure.listObj)) == null ? new APIRespTradeData[0] : ((APIRespTradeData[])(Boo.Lang.Builtins.array(typeof(APIRespTradeData), ((System.Collections.IEnumerable)(new APIRespTradeLogGet.TradeLogGenerator(closure)))))));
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
            // Checks a key without logging; prefer it over getJsonField when a key may be absent.
            return ((System.Collections.IDictionary)(_resp)).Contains(key);
        }
        
        /// <summary>
        /// Logs a missing key and returns null.
        /// </summary>
        public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
        {
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if19;
                // For n = "tradelog" the message is "no key tradelog found". It is written to the
                // network log, to the Unity console as an error, and to TestFlightSDK.
                if19 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if19);
                UnityEngine.Debug.LogError(if19);
                TestFlightSDK.Log(if19);
                return null;
            }
        }
        
        /// <summary>
        /// Holds the list JSON that TradeLogGenerator walks.
        /// </summary>
        [System.SerializableAttribute()]
        internal class TradeLogClosure
        {
            
            /// <summary>
            /// Filled by the tradelog getter before the generator is built.
            /// </summary>
            internal LitJson.JsonData listObj;
            
            public TradeLogClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class TradeLogGenerator : Boo.Lang.GenericGenerator<APIRespTradeData>
        {
            
            internal APIRespTradeLogGet.TradeLogClosure closure;
            
            public TradeLogGenerator(APIRespTradeLogGet.TradeLogClosure closure)
            {
                this.closure = closure;
            }
            
            /// <summary>
            /// Makes a fresh enumerator over the same closure on each call.
            /// </summary>
            public override System.Collections.Generic.IEnumerator<APIRespTradeData> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespTradeData>
            {
                /// <summary>
                /// Passes the list and a function that wraps each element in APIRespTradeData.
                /// </summary>
                public Enumerator(APIRespTradeLogGet.TradeLogClosure closure) : base(closure.listObj, o => new APIRespTradeData(o)) { }
            }
        }
    }
}
