/*
 * Wraps a world-list response. num_worlds is an int count, and worlds turns the "worlds" array
 * into APIRespWorld wrappers on every read. The count comes from its own key and is not checked
 * against the array length, so the two can differ.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

namespace SysaTra
{
	//WorldListGet
	[Serializable]
	public class APIRespWorldListGet : APIResponseBaseClass
	{

		private 	 JsonData	_resp;

		public APIRespWorldListGet( JsonData resp )
		{
			if (resp == null) {
				throw new AssertionFailedException("resp != null");
			}
			_resp = resp;
		}


		public int num_worlds
		{
			get
			{
				int ret = default(int);
				try {
					// A missing or non-int num_worlds reads as 0.
					ret = (int)getJsonField( _resp, "num_worlds" );
				} catch (Exception) {
				}
				return ret;
			}
			set
			{
				_resp["num_worlds"] = value;
			}
		}
		public APIRespWorld[] worlds
		{
			get
			{
				JsonData list = getJsonField( _resp, "worlds" );
				// An absent "worlds" gives an empty array after the log, never null.
				if (list == null) {
					return new APIRespWorld[0];
				}
				System.Collections.Generic.List<APIRespWorld> ret = new System.Collections.Generic.List<APIRespWorld>();
				// Each element becomes one APIRespWorld, in array order.
				foreach (JsonData world in list) {
					ret.Add( new APIRespWorld(world) );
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
