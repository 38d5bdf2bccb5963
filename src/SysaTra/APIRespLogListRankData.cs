/*
 * Exposes one ranking entry held in a JSON object as typed values: rank, bp_level, bp_total and
 * bp_weekly as ints, and update both as its raw string and as a DateTime. Reads go through the
 * static getJsonField, which logs and returns null for absent keys. The getters turn that null, or
 * a failed cast, into 0 or null. Setters write into the same JsonData that Json returns.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespLogListRankData : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespLogListRankData(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int rank
        {
            get
            {
                // Any exception from the lookup or the cast is swallowed, leaving ret at 0. A rank
                // of 0 therefore looks the same as a missing rank; contains("rank") tells them
                // apart.
                int ret = default(int);
                try
                {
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
        
        public int bp_level
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "bp_level")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["bp_level"] = value; }
        }
        
        public string update
        {
            get
            {
                // Starts at null, so a missing or unconvertible update comes back as null rather
                // than an empty string.
                string ret = null;
                try
                {
                    ret = ((string)(getJsonField(_resp, "update")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["update"] = value; }
        }
        
        public int bp_total
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "bp_total")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["bp_total"] = value; }
        }
        
        public int bp_weekly
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "bp_weekly")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["bp_weekly"] = value; }
        }
        
        /// <summary>
        /// Parses the same update key as a DateTime through JsonValueGetter over Json. It does not
        /// go through the update property, so that getter's fallback to null plays no part here.
        /// </summary>
        public System.DateTime update_datetime
        {
            get
            {
                APIRespLogListRankData _myself = this;
                return new JsonValueGetter(_myself.Json).getDateTime("update");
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
            // Tests for a key without writing any log, which helps before reading a field whose
            // absence should not produce an error message.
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
                string if12;
                if12 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if12);
                UnityEngine.Debug.LogError(if12);
                TestFlightSDK.Log(if12);
                return null;
            }
        }
    }
}
