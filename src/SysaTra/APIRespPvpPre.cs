/*
 * Wraps the response sent before a PvP match. It holds owner player and rank data sub-objects,
 * viewer and owner equipment arrays, the int use_fp, a session id and a raw rate table. The array
 * getters rebuild their wrappers from _resp on each read and return an empty array when the key is
 * absent. The scalar getters fall back to 0 or null, and only rateTable bypasses getJsonField.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//PvpPre
	[Serializable]
	public class APIRespPvpPre : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespPvpPre( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public APIRespPlayerObject ownerPlayer
		{
			get
			{
				return new APIRespPlayerObject( getJsonField( _resp, "ownerPlayer" ) );
			}
			set
			{
				throw new global::System.Exception("cannot assign to " + "ownerPlayer");
			}
		}
		public APIRespEquipment[] viewerEquipList
		{
			get
			{
				JsonData list = getJsonField( _resp, "viewerEquipList" );
				// getJsonField has already logged the absent key; callers get an empty array,
				// never null.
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
		public APIRespEquipment[] ownerEquipList
		{
			get
			{
				JsonData list = getJsonField( _resp, "ownerEquipList" );
				if (list == null) {
					return new APIRespEquipment[0];
				}
				System.Collections.Generic.List<APIRespEquipment> ret = new System.Collections.Generic.List<APIRespEquipment>();
				// Wrappers are added in the JSON array's order, one per element.
				foreach (JsonData equip in list) {
					ret.Add( new APIRespEquipment(equip) );
				}
				return ret.ToArray();
			}
		}
		public int use_fp
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "use_fp" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["use_fp"] = value;
			}
		}
		public string pvp_session_id
		{
			get
			{
				string ret = null;
				try {
					// A missing or non-string pvp_session_id yields null rather than an exception.
					ret = (string)getJsonField( _resp, "pvp_session_id" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["pvp_session_id"] = value;
			}
		}
		public APIRespRankData rankdata
		{
			get
			{
				// Built on each read; an absent key passes the null that getJsonField logged to
				// the APIRespRankData constructor.
				return new APIRespRankData( getJsonField( _resp, "rankdata" ) );
			}
			set
			{
				throw new global::System.Exception("cannot assign to " + "rankdata");
			}
		}
		public JsonData rateTable
		{
			get
			{
				// Indexes Json directly, so an absent key is neither logged nor turned into null
				// as it would be by getJsonField; the JsonData indexer decides the outcome.
				return Json["rateTable"];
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
