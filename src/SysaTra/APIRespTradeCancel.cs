/*
 * Reads the trade_id carried in a trade-cancel response as an int and lets it be overwritten in
 * the wrapped JSON.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespTradeCancel : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespTradeCancel(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        /// <summary>
        /// Reads fall back to 0 when the key is absent or the value will not cast to int, because
        /// the try swallows every exception. An id of 0 cannot be told apart from a missing field
        /// without contains.
        /// </summary>
        public int trade_id
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "trade_id")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            // Writes go straight into _resp, so the new id is visible through Json and to later
            // reads.
            set
           { _resp["trade_id"] = value; }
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
        /// Absent keys are reported through three logging calls with the message "no key &lt;n&gt;
        /// found" before null is returned.
        /// </summary>
        public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
        {
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if17;
                if17 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if17);
                UnityEngine.Debug.LogError(if17);
                TestFlightSDK.Log(if17);
                return null;
            }
        }
    }
}
