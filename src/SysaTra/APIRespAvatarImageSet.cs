/*
 * Wraps a LitJson response object with no typed fields of its own, so callers read it through
 * Json, test keys with contains, or pull single values with the static getJsonField helper.
 */
namespace SysaTra
{
    
    
    [System.SerializableAttribute()]
    public class APIRespAvatarImageSet : APIResponseBaseClass
    {
        
        private LitJson.JsonData _resp;
        
        public APIRespAvatarImageSet(LitJson.JsonData resp)
        {
            // A null payload fails here with an assertion exception, so Json and contains can use
            // _resp without checking it.
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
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
            // A missing key is reported as "no key <n> found" through three logging calls, and
            // null is returned instead of an exception.
            if (((System.Collections.IDictionary)(d)).Contains(n))
            {
                return d[n];
            }
            else
            {
                string if22;
                if22 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if22);
                UnityEngine.Debug.LogError(if22);
                TestFlightSDK.Log(if22);
                return null;
            }
        }
    }
}
