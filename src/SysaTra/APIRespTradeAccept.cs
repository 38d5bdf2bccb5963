/*
 * Wraps the reply to accepting a trade. Its one typed member is the trade sub-object, returned as
 * an APIRespTradeData over the same child JsonData.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespTradeAccept : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespTradeAccept(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public APIRespTradeData trade
        {
            get
            {
                // A response without "trade" is logged by getJsonField and then throws from the
                // APIRespTradeData constructor, which rejects null.
                return new APIRespTradeData(getJsonField(_resp, "trade"));
            }
            // Assignment is always refused. Individual trade fields can still be changed through
            // the returned wrapper's setters.
            set
           { throw new System.Exception(("cannot assign to " + "trade")); }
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
            // The IDictionary cast relies on LitJson's JsonData implementing that interface. A
            // miss is logged three ways and yields null.
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if16;
                if16 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if16);
                UnityEngine.Debug.LogError(if16);
                TestFlightSDK.Log(if16);
                return null;
            }
        }
    }
}
