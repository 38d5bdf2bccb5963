/*
 * Wraps a parsed JSON response without typed fields. Callers read it through Json, test keys with
 * contains, or fetch values with the static getJsonField.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//PvpStart
	[Serializable]
	public class APIRespPvpStart : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespPvpStart( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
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
		/// <summary>
		/// Returns d[n] when the key is present; otherwise logs "no key n found" to three logs and
		/// returns null, so callers must handle null.
		/// </summary>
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
