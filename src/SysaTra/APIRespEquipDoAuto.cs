/*
 * Turns the "equipList" array of a parsed JSON response into APIRespEquipment wrappers, one per
 * element, in array order. Each read of equipList rebuilds the array from _resp, so changes made
 * to the JsonData show up on the next read.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//EquipDoAuto
	[Serializable]
	public class APIRespEquipDoAuto : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespEquipDoAuto( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public APIRespEquipment[] equipList
		{
			get
			{
				JsonData list = getJsonField( _resp, "equipList" );
				// getJsonField has already logged the missing key; an empty array is returned
				// rather than null.
				if (list == null) {
					return new APIRespEquipment[0];
				}
				System.Collections.Generic.List<APIRespEquipment> ret = new System.Collections.Generic.List<APIRespEquipment>();
				foreach (JsonData equip in list) {
					ret.Add( new APIRespEquipment(equip) );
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
		/// <summary>
		/// Returns d[n] when the key exists; otherwise logs "no key n found" and returns null. d
		/// must be a JSON object for the IDictionary cast to work.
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
