/*
 * Exposes the "tutorial_state" integer of a parsed JSON response, backed by the JsonData passed to
 * the constructor. getJsonField logs a missing key, which then reads as 0, the same value as an
 * explicit 0. Use contains("tutorial_state") to tell the two apart.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//Tutorial
	[Serializable]
	public class APIRespTutorial : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespTutorial( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public int tutorial_state
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "tutorial_state" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				// Writes into _resp, so Json and later reads reflect the new state.
				_resp["tutorial_state"] = value;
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
