/*
 * Holds a parsed JSON response and reads or writes its "num_areas" count as an int on that
 * JsonData. getJsonField logs a lookup of an absent key to three loggers, and the getter turns the
 * failed cast that follows into 0.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//AreaListGet
	[Serializable]
	public class APIRespAreaListGet : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespAreaListGet( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public int num_areas
		{
			get
			{
				int ret = default(int);
				// A cast failure from a null field or a non-int value is swallowed, so 0 stands
				// for both an absent count and a count of zero.
				try {
					ret = (int)getJsonField( _resp, "num_areas" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["num_areas"] = value;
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
