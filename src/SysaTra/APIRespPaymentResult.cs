/*
 * Reads an int array, items, out of a JSON payment response. The getter stores the items field in
 * a small closure object. If the field was present, it hands a generator over that closure to
 * Boo's array builtin. The builtin enumerates it through a JsonListEnumerator that casts each
 * element to int.
 */
namespace SysaTra
{
    using System;
    using LitJson;
    
    
    [System.SerializableAttribute()]
    public partial class APIRespPaymentResult : APIResponseBaseClass
    {
        
        /// <summary>
        /// Holds the whole response; items and Json both read from this one object.
        /// </summary>
        private LitJson.JsonData _resp;
        
        public APIRespPaymentResult(LitJson.JsonData resp)
        {
            if ((resp == null))
            {
                throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
            }
            _resp = resp;
        }
        
        public int[] items
        {
            get
            {
                // A fresh closure and a fresh array are built on every access, so repeated reads
                // repeat the work and return distinct arrays.
                APIRespPaymentResult.ItemsClosure closure = new APIRespPaymentResult.ItemsClosure();
                closure.listObj = getJsonField(_resp, "items");
                // When "items" is absent, the logged null becomes an empty int array, so this
                // property never returns null.
                return (((object)(closure.listObj)) == null ? new int[0] : ((int[])(Boo.Lang.Builtins.array(typeof(int), ((System.Collections.IEnumerable)(new APIRespPaymentResult.ItemsGenerator(closure)))))));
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
                string if9;
                if9 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
                NetLogger.NetLog(if9);
                UnityEngine.Debug.LogError(if9);
                TestFlightSDK.Log(if9);
                return null;
            }
        }
        
        /// <summary>
        /// Holds only the JsonData list, so the generator and its enumerator can still reach it
        /// after the getter has returned.
        /// </summary>
        [System.SerializableAttribute()]
        internal class ItemsClosure
        {
            
            internal LitJson.JsonData listObj;
            
            public ItemsClosure()
            {
            }
        }
        
        [System.SerializableAttribute()]
        internal sealed partial class ItemsGenerator : Boo.Lang.GenericGenerator<int>
        {
            
            internal APIRespPaymentResult.ItemsClosure closure;
            
            public ItemsGenerator(APIRespPaymentResult.ItemsClosure closure)
            {
                this.closure = closure;
            }
            
            public override System.Collections.Generic.IEnumerator<int> GetEnumerator()
            {
                return new Enumerator(this.closure);
            }

            internal sealed class Enumerator : SysaTra.JsonListEnumerator<int>
            {
                /// <summary>
                /// The converter handed to JsonListEnumerator turns an element into an int with
                /// LitJson's explicit int cast.
                /// </summary>
                public Enumerator(APIRespPaymentResult.ItemsClosure closure) : base(closure.listObj, o => (int)o) { }
            }
        }
    }
}
