/*
 * Splits a PvP record response into three win/lose tallies: total, attack and defence. Each is
 * read from the matching sub-object as a new APIRespWinLoseNum wrapper over that same child
 * JsonData. The properties cannot be assigned. Setting win or lose on a returned wrapper writes
 * into this response's JSON instead.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespPvpRecrod : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespPvpRecrod(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public APIRespWinLoseNum total
        {
            get
            {
                // If "total" is missing, getJsonField logs and returns null. The APIRespWinLoseNum
                // constructor then throws its assertion exception, so this getter fails rather
                // than returning zero counts.
                return new APIRespWinLoseNum(getJsonField(_resp, "total"));
            }
            // The setter exists only to reject assignment with an exception that names the
            // property.
            set
           { throw new System.Exception(("cannot assign to " + "total")); }
        }
        
        public APIRespWinLoseNum attack
        {
            get
            {
                return new APIRespWinLoseNum(getJsonField(_resp, "attack"));
            }
            set
           { throw new System.Exception(("cannot assign to " + "attack")); }
        }
        
        public APIRespWinLoseNum defence
        {
            get
            {
                return new APIRespWinLoseNum(getJsonField(_resp, "defence"));
            }
            set
           { throw new System.Exception(("cannot assign to " + "defence")); }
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
                string if13;
                if13 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if13);
                UnityEngine.Debug.LogError(if13);
                TestFlightSDK.Log(if13);
                return null;
            }
        }
    }
}
