/*
 * Exposes the "rank" integer of a parsed JSON response, reading and writing it on the JsonData
 * passed to the constructor. Reads go through getJsonField; the null it returns for an absent key
 * makes the int cast throw, and the getter then returns 0.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//NotificationGet
	[Serializable]
	public class APIRespNotificationGet : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespNotificationGet( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public int rank
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "rank" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				// Writes into the same object that Json returns, so any other holder of that
				// object sees the new rank.
				_resp["rank"] = value;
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
