/*
 * Wraps a log-entry JSON response. txt and type are read with defaults, the player sub-object is
 * wrapped anew on each read, and the creation time is parsed by JsonValueGetter from the "c_time"
 * key. The setters for txt and type write into the shared JsonData, while player refuses
 * assignment.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//GameLog
	[Serializable]
	public class APIRespGameLog : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespGameLog( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public string txt
		{
			get
			{
				string ret = null;
				// A missing "txt" yields null; a non-string value also makes the cast throw and
				// falls back to null.
				try {
					ret = (string)getJsonField( _resp, "txt" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["txt"] = value;
			}
		}
		public int type
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "type" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["type"] = value;
			}
		}
		public APIRespPlayerObject player
		{
			get
			{
				// When the key is absent, the null that getJsonField logged is handed to the
				// APIRespPlayerObject constructor.
				return new APIRespPlayerObject( getJsonField( _resp, "player" ) );
			}
			set
			{
				// Always throws, so the sub-object can only be changed through Json.
				throw new global::System.Exception("cannot assign to " + "player");
			}
		}
		public DateTime c_time
		{
			get
			{
				return new JsonValueGetter( Json ).getDateTime( "c_time" );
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
