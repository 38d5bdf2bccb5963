/*
 * Wraps a ranking response with a rankers array, a next flag, an offset, a found flag, a bp_level
 * and an update stamp that is available as a string or a DateTime. Every int and bool getter here
 * catches the failure caused by getJsonField's null or by a type mismatch and returns 0 or false.
 * Without contains, an absent key therefore cannot be told apart from zero or false.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//RankVicinityGet
	[Serializable]
	public class APIRespRankVicinityGet : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespRankVicinityGet( JsonData resp )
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
				// Each read builds new APIRespRanker wrappers in array order; an absent key gives
				// an empty array.
				JsonData list = getJsonField( _resp, "rankers" );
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
		public int offset
		{
			get
			{
				int ret = default(int);
				try {
					// Example: {"offset": 20} reads as 20, while a missing offset reads as 0, just
					// like an offset of 0.
					ret = (int)getJsonField( _resp, "offset" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["offset"] = value;
			}
		}
		public bool found
		{
			get
			{
				bool ret = default(bool);
				try {
					// A missing "found" reads as false; use contains("found") to tell absence from
					// an explicit false.
					ret = (bool)getJsonField( _resp, "found" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["found"] = value;
			}
		}
		public int bp_level
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "bp_level" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["bp_level"] = value;
			}
		}
		public DateTime update_datetime
		{
			get
			{
				// Parses the "update" key, the same one that the update string property reads and
				// writes.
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
