/*
 * Gives typed int access to the num and num_max fields of a JSON response. Each getter looks its
 * key up through getJsonField and casts the result, falling back to 0. Each setter writes straight
 * into the wrapped JsonData, so the change shows up through Json.
 */
namespace SysaTra
{
    using System;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public class APIRespLogListGetEquip : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespLogListGetEquip(LitJson.JsonData resp)
        {
            // Rejecting null here lets every accessor below dereference _resp without its own
            // check.
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int num
        {
            get
            {
                int ret = default(int);
                // If the key is absent, getJsonField logs it and returns null. Any exception from
                // that lookup or from the int cast is caught, so a missing or non-integer num
                // reads as 0 rather than failing.
                try
                {
                    ret = ((int)(getJsonField(_resp, "num")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            set
           { _resp["num"] = value; }
        }
        
        public int num_max
        {
            get
            {
                int ret = default(int);
                try
                {
                    ret = ((int)(getJsonField(_resp, "num_max")));
                }
                catch (System.Exception _error)
                {
                }
                return ret;
            }
            // Assigning stores the int under num_max in the shared JsonData, replacing the old
            // value or adding the key if it was missing.
            set
           { _resp["num_max"] = value; }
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
                string if11;
                if11 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if11);
                UnityEngine.Debug.LogError(if11);
                TestFlightSDK.Log(if11);
                return null;
            }
        }
    }
}
