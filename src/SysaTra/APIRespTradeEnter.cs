/*
 * Wraps a reply that lists trades and exposes them as an array of APIRespTradeData. Reading trade
 * fetches the "trade" list with getJsonField and places it in a TradeClosure. TradeGenerator's
 * enumerator then wraps each element while Boo's array builder collects the results. The array is
 * rebuilt on every read, so callers that loop over it should read it once.
 */
namespace SysaTra
{
    using System;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public partial class APIRespTradeEnter : APIResponseBaseClass
    {
        
        /// <summary>
        /// Shared by every getter; Json returns this same instance.
        /// </summary>
        private LitJson.JsonData _resp;
        
        /// <summary>
        /// Wraps a trade list reply; each element is wrapped as APIRespTradeData.
        /// </summary>
        public APIRespTradeEnter(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                // Only null is checked here; the shape of the reply is not.
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public APIRespTradeData[] trade
        {
            get
            {
                APIRespTradeEnter.TradeClosure closure = new APIRespTradeEnter.TradeClosure();
                // For a list of two trades, the result holds two APIRespTradeData, each over one
                // element's JSON.
                closure.listObj = getJsonField(_resp, "trade");
                // A missing "trade" key gives an empty array. Here "trade" is a list, while in the
                // accept and request replies it is a single object.
                return (((object)(closure.listObj)) == null ? new APIRespTradeData[0] : ((APIRespTradeData[])(Boo.Lang.Builtins.array(typeof(APIRespTradeData), ((System.Collections.IEnumerable)(new APIRespTradeEnter.TradeGenerator(closure)))))));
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
            // Tests a key without the logging that getJsonField does on a miss.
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
                string if15;
                // For n = "trade" the message is "no key trade found". It is sent to the network
                // log, to the Unity console as an error, and to TestFlightSDK.
                if15 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if15);
                UnityEngine.Debug.LogError(if15);
                TestFlightSDK.Log(if15);
                return null;
            }
        }
        
        /// <summary>
        /// Holds the list JSON that TradeGenerator walks.
        /// </summary>
        [System.SerializableAttribute()]
        internal class TradeClosure
        {
            
            internal LitJson.JsonData listObj;
            
            public TradeClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class TradeGenerator : Boo.Lang.GenericGenerator<APIRespTradeData>
        {
            
            internal APIRespTradeEnter.TradeClosure closure;
            
            public TradeGenerator(APIRespTradeEnter.TradeClosure closure)
            {
                this.closure = closure;
            }
            
            /// <summary>
            /// Returns a new enumerator on each call, and all of them read the same closure.
            /// </summary>
            public override System.Collections.Generic.IEnumerator<APIRespTradeData> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespTradeData>
            {
                /// <summary>
                /// Wraps each element of listObj in a new APIRespTradeData.
                /// </summary>
                public Enumerator(APIRespTradeEnter.TradeClosure closure) : base(closure.listObj, o => new APIRespTradeData(o)) { }
            }
        }
    }
}
