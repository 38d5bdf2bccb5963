/*
 * Wraps the result of a finished PvP match: an owner player sub-object, a series count, and a
 * collection master id that collection resolves through MasterDB. Scalar reads default to 0 when
 * the key is missing or has the wrong type. collection treats an id of 0 or less as none and
 * returns null without a MasterDB lookup.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//PvpEnd
	[Serializable]
	public class APIRespPvpEnd : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespPvpEnd( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public int got_collection_master_id
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "got_collection_master_id" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["got_collection_master_id"] = value;
			}
		}
		public APIRespPlayerObject ownerPlayer
		{
			get
			{
				return new APIRespPlayerObject( getJsonField( _resp, "ownerPlayer" ) );
			}
			set
			{
				// Always throws; the sub-object is read-only through this wrapper.
				throw new global::System.Exception("cannot assign to " + "ownerPlayer");
			}
		}
		public int comp_series
		{
			get
			{
				int ret = default(int);
				try {
					ret = (int)getJsonField( _resp, "comp_series" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["comp_series"] = value;
			}
		}
		public CollectionMaster collection
		{
			get
			{
				// Example: a got_collection_master_id of 12 looks up master 12u, while an absent
				// key reads as 0 and gives null.
				int masterId = got_collection_master_id;
				return masterId <= 0 ? null : MasterDB.getCollectionMaster( (uint)masterId );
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
			// Logs and returns null for an absent key; d must be castable to IDictionary.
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
