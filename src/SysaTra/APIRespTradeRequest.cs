/*
 * Wraps the reply to a trade request, giving typed access to its trade sub-object as an
 * APIRespTradeData.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespTradeRequest : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespTradeRequest(LitJson.JsonData resp)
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
                // Each read builds a new wrapper over the same child JsonData, so edits made
                // through one wrapper are seen by the next. A missing key makes the
                // APIRespTradeData constructor throw after the error is logged.
                return new APIRespTradeData(getJsonField(_resp, "trade"));
            }
            // Replacing the whole trade object is not supported; the setter always throws.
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
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if18;
                if18 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if18);
                UnityEngine.Debug.LogError(if18);
                TestFlightSDK.Log(if18);
                return null;
            }
        }
    }
}
