/*
 * Holds a win count and a lose count read from a small JSON object, the shape APIRespPvpRecrod
 * wraps for its total, attack and defence tallies. Both counts read as 0 when absent or not
 * integers, and both can be written back into the wrapped JsonData.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespWinLoseNum : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespWinLoseNum(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                // APIRespPvpRecrod passes getJsonField's result straight in, so a record missing
                // one of its tallies ends up throwing here.
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int win
        {
            get
            {
                int ret = default(int);
                try
                {
                    // For {"win": 5} this yields 5. For an object without win, the missing key is
                    // logged and the caught exception leaves 0.
                    ret = ((int)(getJsonField(_resp, "win")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["win"] = value; }
        }
        
        public int lose
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "lose")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            // Writes the new lose count into the child JsonData. When this wrapper came from
            // APIRespPvpRecrod, the change lands in that record's JSON as well.
            set
           { _resp["lose"] = value; }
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
                string if14;
                if14 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if14);
                UnityEngine.Debug.LogError(if14);
                TestFlightSDK.Log(if14);
                return null;
            }
        }
    }
}
