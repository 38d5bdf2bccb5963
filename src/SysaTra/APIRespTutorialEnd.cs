/*
 * Turns the "prizes" array of a parsed JSON response into APIRespPrizeItem wrappers. Each read
 * walks the JSON array again and returns a fresh array, so caching the result avoids rebuilding
 * it.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//TutorialEnd
	[Serializable]
	public class APIRespTutorialEnd : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespTutorialEnd( JsonData resp )
		{
			// Null input fails at construction rather than at the first field read.
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public APIRespPrizeItem[] prizes
		{
			get
			{
				JsonData list = getJsonField( _resp, "prizes" );
				// getJsonField logs an absent "prizes"; an empty array is returned so callers can
				// loop without a null check.
				if (list == null) {
					return new APIRespPrizeItem[0];
				}
				System.Collections.Generic.List<APIRespPrizeItem> ret = new System.Collections.Generic.List<APIRespPrizeItem>();
				// One wrapper per element, kept in array order.
				foreach (JsonData item in list) {
					ret.Add( new APIRespPrizeItem(item) );
				}
				return ret.ToArray();
			}
		}
		public JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public bool contains( System.String key )
		{
			IDictionary localDictionary = ((_resp as IDictionary));
			return localDictionary.Contains(key);
		}
		public static JsonData getJsonField( JsonData d, System.String n )
		{
			JsonData ret = null;
			if (((IDictionary)(d)).Contains(n)) {
				ret = d[n];
			}
			else {
				string msg = new StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(msg);
				UnityEngine.Debug.LogError(msg);
				TestFlightSDK.Log(msg);
				ret = null;
			}
			return ret;
		}
	}
}
