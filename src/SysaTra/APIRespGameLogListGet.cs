/*
 * Wraps one JSON reply that holds a list of game logs and exposes it as an array of
 * APIRespGameLog. Each read of gameLogs looks up the list through getJsonField and stores it in a
 * GameLogsClosure. GameLogsGenerator's enumerator then wraps each element while Boo's array
 * builder collects the results. Nothing is cached, so every read builds a new array from the JSON
 * as it is then.
 */
namespace SysaTra
{
    using System;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public partial class APIRespGameLogListGet : APIResponseBaseClass
    {
        
        /// <summary>
        /// The only state. All getters read from this same JsonData, and Json hands out this
        /// instance itself.
        /// </summary>
        private LitJson.JsonData _resp;
        
        /// <summary>
        /// Wraps a game log list reply under the key "gameLogs", which is case-sensitive.
        /// </summary>
        public APIRespGameLogListGet(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                // A null reply fails at construction, and the exception message names the
                // condition that broke.
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public APIRespGameLog[] gameLogs
        {
            get
            {
                APIRespGameLogListGet.GameLogsClosure closure = new APIRespGameLogListGet.GameLogsClosure();
                // For a list of three log objects, the result is a three-element array, and each
                // element is a new APIRespGameLog over its own JSON.
                closure.listObj = getJsonField(_resp, "gameLogs");
                // A missing "gameLogs" key gives an empty array, not null.
                return (((object)(closure.listObj)) == null ? new APIRespGameLog[0] : ((APIRespGameLog[])(Boo.Lang.Builtins.array(typeof(APIRespGameLog), ((System.Collections.IEnumerable)(new APIRespGameLogListGet.GameLogsGenerator(closure)))))));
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
            // Unlike getJsonField, this checks a key without logging, so it suits keys that may be
            // absent.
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
                string if23;
                // For n = "gameLogs" the text is "no key gameLogs found". It goes to the network
                // log, to the Unity console as an error, and to TestFlightSDK.
                if23 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if23);
                UnityEngine.Debug.LogError(if23);
                TestFlightSDK.Log(if23);
                return null;
            }
        }
        
        /// <summary>
        /// Holds the list JSON that GameLogsGenerator walks.
        /// </summary>
        [System.SerializableAttribute()]
        internal class GameLogsClosure
        {
            
            internal LitJson.JsonData listObj;
            
            public GameLogsClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class GameLogsGenerator : Boo.Lang.GenericGenerator<APIRespGameLog>
        {
            
            internal APIRespGameLogListGet.GameLogsClosure closure;
            
            public GameLogsGenerator(APIRespGameLogListGet.GameLogsClosure closure)
            {
                this.closure = closure;
            }
            
            public override System.Collections.Generic.IEnumerator<APIRespGameLog> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespGameLog>
            {
                /// <summary>
                /// Hands the list and a function that wraps each element to the base enumerator.
                /// </summary>
                public Enumerator(APIRespGameLogListGet.GameLogsClosure closure) : base(closure.listObj, o => new APIRespGameLog(o)) { }
            }
        }
    }
}
