/*
 * Wraps a ranking-list response. The rankers array becomes APIRespRanker wrappers, next is a bool,
 * and update is kept both as a raw string and, through JsonValueGetter, as a DateTime taken from
 * the same key. The scalar getters swallow lookup and cast failures and return false or null.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//RankListGet
	[Serializable]
	public class APIRespRankListGet : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespRankListGet( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public APIRespRanker[] rankers
		{
			get
			{
				JsonData list = getJsonField( _resp, "rankers" );
				// A missing "rankers" returns an empty array after getJsonField has logged it.
				if (list == null) {
					return new APIRespRanker[0];
				}
				System.Collections.Generic.List<APIRespRanker> ret = new System.Collections.Generic.List<APIRespRanker>();
				foreach (JsonData item in list) {
					ret.Add( new APIRespRanker(item) );
				}
				return ret.ToArray();
			}
		}
		public bool next
		{
			get
			{
				bool ret = default(bool);
				try {
					// An absent or non-bool "next" reads as false, the same as an explicit false.
					ret = (bool)getJsonField( _resp, "next" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["next"] = value;
			}
		}
		public string update
		{
			get
			{
				string ret = null;
				try {
					ret = (string)getJsonField( _resp, "update" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["update"] = value;
			}
		}
		public DateTime update_datetime
		{
			get
			{
				// Reads the same "update" key as the update string property, so setting update
				// also changes what this parses.
				return new JsonValueGetter( Json ).getDateTime( "update" );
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
