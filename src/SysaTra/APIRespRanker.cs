/*
 * Wraps one ranking entry: a player sub-object plus rank, value and bp_level integers, each read
 * from and written to the JsonData given at construction. The integer getters turn a missing key
 * or a non-int value into 0. player wraps whatever getJsonField returns, including its logged
 * null.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//Ranker
	[Serializable]
	public class APIRespRanker : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespRanker( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public APIRespPlayerObject player
		{
			get
			{
				// A new wrapper is built on each read, so two reads give distinct objects.
				return new APIRespPlayerObject( getJsonField( _resp, "player" ) );
			}
			set
			{
				// Assignment always throws; change the player through Json instead.
				throw new global::System.Exception("cannot assign to " + "player");
			}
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
				_resp["rank"] = value;
			}
		}
		public int value
		{
			get
			{
				int ret = default(int);
				try {
					// The cast to int throws for a missing or non-int value, and the catch turns
					// that into 0.
					ret = (int)getJsonField( _resp, "value" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["value"] = value;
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
