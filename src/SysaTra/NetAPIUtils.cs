/*
 * Wraps parsed JSON response data in typed accessor classes, one per response shape, each holding
 * the LitJson JsonData it was built from. Every class rejects a null JsonData at construction,
 * reads fields through its own static getJsonField, and exposes the raw tree through Json.
 * getJsonField logs a missing key to three logs and yields null. Integer and boolean getters
 * swallow failures and fall back to the type default, array getters turn a missing key into an
 * empty array, and nested-object getters wrap the sub-tree in another response class. Setters
 * write straight into the wrapped JsonData, so later reads and Json see the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace SysaTra
{
	/// <summary>
	/// Has no typed fields, so callers read this response through Json, contains or getJsonField.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespMissionDo : APIResponseBaseClass
	{
		/// <summary>
		/// The wrapped tree. All reads and writes of this object go through it, and it is only
		/// assigned in the constructor.
		/// </summary>
		LitJson.JsonData _resp;
		public APIRespMissionDo(LitJson.JsonData resp)
		{
			// A null tree is rejected at once with an AssertionFailedException, so every later
			// member can use _resp without its own null check.
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		/// <summary>
		/// Tests key presence through the IDictionary view of the JsonData. Unlike getJsonField, it
		/// does not log when the key is absent.
		/// </summary>
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		/// <summary>
		/// Static, so it can read any JsonData, not only this object's tree. A present key returns
		/// what is stored under it. An absent key sends the message to NetLogger, the Unity error
		/// log and TestFlightSDK, then returns null, which every caller must cope with.
		/// </summary>
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				// For n = "world" the text is "no key world found".
				string text1 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text1);
				UnityEngine.Debug.LogError(text1);
				TestFlightSDK.Log(text1);
				return null;
			}
		}
	}
	/// <summary>
	/// Same shape as APIRespMissionDo with no typed fields. Its getJsonField is a separate copy
	/// with identical logging.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespBossGet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespBossGet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text2 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text2);
				UnityEngine.Debug.LogError(text2);
				TestFlightSDK.Log(text2);
				return null;
			}
		}
	}
	/// <summary>
	/// Typed view of three integer fields. APIRespBossResult builds one from its unlockInfo
	/// sub-object.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespUnlockInfo : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespUnlockInfo(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Reads through getJsonField, so a missing key is logged. Any exception from the lookup or
		/// the int cast is swallowed and 0 is returned, which makes an absent value look the same
		/// as a real 0.
		/// </summary>
		public   int world
		{
			get
			{
				 int world = default(int);
				try {
					world = (int) getJsonField(_resp,  ("world"));
				}
				catch ( System.Exception ) {
				}
				return world;
			}
			set
			{
				// Writes into the wrapped tree, adding the key if it is absent, so later reads of
				// world and the Json property return the new value.
				this._resp["world"] = (value);
			}
		}
		/// <summary>
		/// Same fallback as world: missing or non-integer data gives 0.
		/// </summary>
		public   int area
		{
			get
			{
				 int area = default(int);
				try {
					area = (int) getJsonField(_resp,  ("area"));
				}
				catch ( System.Exception ) {
				}
				return area;
			}
			set
			{
				this._resp["area"] = (value);
			}
		}
		/// <summary>
		/// Same read and write pattern as world and area, with 0 as the fallback.
		/// </summary>
		public   int round
		{
			get
			{
				 int round = default(int);
				try {
					round = (int) getJsonField(_resp,  ("round"));
				}
				catch ( System.Exception ) {
				}
				return round;
			}
			set
			{
				this._resp["round"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		/// <summary>
		/// Identical in behaviour to the copies in the other classes. Calls made inside this class
		/// resolve to this one.
		/// </summary>
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text3 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text3);
				UnityEngine.Debug.LogError(text3);
				TestFlightSDK.Log(text3);
				return null;
			}
		}
	}
	/// <summary>
	/// Combines a nested unlock record with a list of prize items.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespBossResult : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespBossResult(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Builds a fresh wrapper on every read. If unlockInfo is absent, getJsonField logs and
		/// returns null and the APIRespUnlockInfo constructor then throws. So, unlike the integer
		/// getters, this one fails loudly.
		/// </summary>
		public   APIRespUnlockInfo unlockInfo
		{
			get
			{
				return new APIRespUnlockInfo(getJsonField(_resp,  ("unlockInfo")));;
			}
			set
			{
				// Assignment is unsupported and always throws "cannot assign to unlockInfo".
				// Nested values can only be changed through the setters of the returned wrapper.
				throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition(("cannot assign to "), ("unlockInfo")));;
			}
		}
		/// <summary>
		/// A missing prizes key still logs an error but gives an empty array rather than null.
		/// Otherwise each element of the JSON array is wrapped in its own APIRespPrizeItem, in
		/// array order.
		/// </summary>
		public   APIRespPrizeItem[] prizes
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("prizes"));
				// The array is rebuilt on every read. Example: a prizes array of three objects
				// yields length 3; an absent key yields length 0 after one logged error.
				return (null == assigned) ? new APIRespPrizeItem[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespPrizeItem(x)).ToArray();
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text4 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text4);
				UnityEngine.Debug.LogError(text4);
				TestFlightSDK.Log(text4);
				return null;
			}
		}
	}
	/// <summary>
	/// No typed fields; data is reached only through Json, contains and getJsonField.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespAssignStatus : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespAssignStatus(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text5 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text5);
				UnityEngine.Debug.LogError(text5);
				TestFlightSDK.Log(text5);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespFriendRequestSend : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendRequestSend(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Returns 0 when the field is missing or not an integer, after getJsonField has logged any
		/// miss. The setter writes the value back into the wrapped tree.
		/// </summary>
		public   int friend_id
		{
			get
			{
				 int friend_id = default(int);
				try {
					friend_id = (int) getJsonField(_resp,  ("friend_id"));
				}
				catch ( System.Exception ) {
				}
				return friend_id;
			}
			set
			{
				this._resp["friend_id"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text6 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text6);
				UnityEngine.Debug.LogError(text6);
				TestFlightSDK.Log(text6);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespFriendReceiveResult : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendReceiveResult(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Same contract as the friend_id of APIRespFriendRequestSend: a logged miss and a 0
		/// fallback.
		/// </summary>
		public   int friend_id
		{
			get
			{
				 int friendId = default(int);
				try {
					friendId = (int) getJsonField(_resp,  ("friend_id"));
				}
				catch ( System.Exception ) {
				}
				return friendId;
			}
			set
			{
				this._resp["friend_id"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text7 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text7);
				UnityEngine.Debug.LogError(text7);
				TestFlightSDK.Log(text7);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespFriendRequestGet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendRequestGet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Wraps each entry of the friends array in an APIRespPlayerObject. An absent key gives an
		/// empty array.
		/// </summary>
		public   APIRespPlayerObject[] friends
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("friends"));
				return (null == assigned) ? new APIRespPlayerObject[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespPlayerObject(x)).ToArray();
			}
		}
		/// <summary>
		/// Read independently of friends, and nothing here ties it to friends.Length. Falls back to
		/// 0 when absent.
		/// </summary>
		public   int total
		{
			get
			{
				 int total = default(int);
				try {
					total = (int) getJsonField(_resp,  ("total"));
				}
				catch ( System.Exception ) {
				}
				return total;
			}
			set
			{
				this._resp["total"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text8 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text8);
				UnityEngine.Debug.LogError(text8);
				TestFlightSDK.Log(text8);
				return null;
			}
		}
	}
	/// <summary>
	/// Same friends and total layout as APIRespFriendRequestGet, as a separate class with its own
	/// getJsonField copy.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespFriendReceiveGet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendReceiveGet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		public   APIRespPlayerObject[] friends
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("friends"));
				return (null == assigned) ? new APIRespPlayerObject[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespPlayerObject(x)).ToArray();
			}
		}
		public   int total
		{
			get
			{
				 int total = default(int);
				try {
					total = (int) getJsonField(_resp,  ("total"));
				}
				catch ( System.Exception ) {
				}
				return total;
			}
			set
			{
				this._resp["total"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text9 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text9);
				UnityEngine.Debug.LogError(text9);
				TestFlightSDK.Log(text9);
				return null;
			}
		}
	}
	/// <summary>
	/// Same friends and total layout again. An empty result is only an empty array if the friends
	/// key is missing entirely.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespFriendSearch : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendSearch(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		public   APIRespPlayerObject[] friends
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("friends"));
				return (null == assigned) ? new APIRespPlayerObject[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespPlayerObject(x)).ToArray();
			}
		}
		public   int total
		{
			get
			{
				 int total = default(int);
				try {
					total = (int) getJsonField(_resp,  ("total"));
				}
				catch ( System.Exception ) {
				}
				return total;
			}
			set
			{
				this._resp["total"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text10 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text10);
				UnityEngine.Debug.LogError(text10);
				TestFlightSDK.Log(text10);
				return null;
			}
		}
	}
	/// <summary>
	/// Adds friend_limit to the friends and total layout used by the other friend list responses.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespFriendListGet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendListGet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		public   APIRespPlayerObject[] friends
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("friends"));
				return (null == assigned) ? new APIRespPlayerObject[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespPlayerObject(x)).ToArray();
			}
		}
		public   int total
		{
			get
			{
				 int total = default(int);
				try {
					total = (int) getJsonField(_resp,  ("total"));
				}
				catch ( System.Exception ) {
				}
				return total;
			}
			set
			{
				this._resp["total"] = (value);
			}
		}
		/// <summary>
		/// Like total, it defaults to 0 when missing. Nothing here compares it with total or with
		/// the friends count.
		/// </summary>
		public   int friend_limit
		{
			get
			{
				 int friend_limit = default(int);
				try {
					friend_limit = (int) getJsonField(_resp,  ("friend_limit"));
				}
				catch ( System.Exception ) {
				}
				return friend_limit;
			}
			set
			{
				this._resp["friend_limit"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text11 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text11);
				UnityEngine.Debug.LogError(text11);
				TestFlightSDK.Log(text11);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespFriendDelete : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendDelete(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// friend_id with the usual behaviour: a logged miss, a swallowed cast failure and 0
		/// returned.
		/// </summary>
		public   int friend_id
		{
			get
			{
				 int friend_id = default(int);
				try {
					friend_id = (int) getJsonField(_resp,  ("friend_id"));
				}
				catch ( System.Exception ) {
				}
				return friend_id;
			}
			set
			{
				this._resp["friend_id"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text12 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text12);
				UnityEngine.Debug.LogError(text12);
				TestFlightSDK.Log(text12);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespFriendRequestDelete : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespFriendRequestDelete(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Same friend_id contract as APIRespFriendDelete. The setter adds or replaces the key in
		/// the wrapped tree.
		/// </summary>
		public   int friend_id
		{
			get
			{
				 int friend_id = default(int);
				try {
					friend_id = (int) getJsonField(_resp,  ("friend_id"));
				}
				catch ( System.Exception ) {
				}
				return friend_id;
			}
			set
			{
				this._resp["friend_id"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text13 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text13);
				UnityEngine.Debug.LogError(text13);
				TestFlightSDK.Log(text13);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespItemListGet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespItemListGet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Each itemList entry becomes an APIRespItemListGetElement. Because element Equals
		/// compares only master_id, two entries for the same master compare equal whatever their
		/// counts.
		/// </summary>
		public   APIRespItemListGetElement[] itemList
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("itemList"));
				return (null == assigned) ? new APIRespItemListGetElement[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespItemListGetElement(x)).ToArray();
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text14 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text14);
				UnityEngine.Debug.LogError(text14);
				TestFlightSDK.Log(text14);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespItemUse : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespItemUse(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Wraps the item sub-object. A missing item key is logged and then makes the element
		/// constructor throw.
		/// </summary>
		public   APIRespItemListGetElement item
		{
			get
			{
				return new APIRespItemListGetElement(getJsonField(_resp,  ("item")));;
			}
			set
			{
				// Always throws "cannot assign to item"; the element's num setter is the way to
				// change the count.
				throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition(("cannot assign to "), ("item")));;
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text15 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text15);
				UnityEngine.Debug.LogError(text15);
				TestFlightSDK.Log(text15);
				return null;
			}
		}
	}
	/// <summary>
	/// One item entry. It holds an id into MasterDB, a count, and a ticket flag derived from the
	/// master record.
	/// </summary>
	[System.SerializableAttribute]
	public class APIRespItemListGetElement : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespItemListGetElement(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Indexes master_id directly rather than through getJsonField, so a missing key is neither
		/// logged nor caught here. The int is converted with checked, so a negative id throws
		/// OverflowException instead of wrapping; 5 becomes 5u and is passed to
		/// MasterDB.getItemMaster.
		/// </summary>
		public   ItemMaster master
		{
			get
			{
				     int masterId = ((int)( this._resp["master_id"]));
				return MasterDB.getItemMaster(checked((uint)(masterId)));;
			}
		}
		/// <summary>
		/// Same direct read and checked conversion as master, without the MasterDB lookup. For
		/// example, -1 throws rather than becoming 4294967295.
		/// </summary>
		public   uint master_id
		{
			get
			{
				     int masterId = ((int)( this._resp["master_id"]));
				return checked((uint)(masterId));;
			}
		}
		/// <summary>
		/// The count, with the usual fallback of 0 when it is absent or not an integer.
		/// </summary>
		public   int num
		{
			get
			{
				 int num = default(int);
				try {
					num = (int) getJsonField(_resp,  ("num"));
				}
				catch ( System.Exception ) {
				}
				return num;
			}
			set
			{
				this._resp["num"] = (value);
			}
		}
		/// <summary>
		/// Fetches the master record through master on each call and tests its effect against 2.
		/// Any failure inside master, such as a missing or negative master_id, propagates to the
		/// caller.
		/// </summary>
		public   bool isTicket
		{
			get
			{
				     APIRespItemListGetElement self = this;
				return (self.master.effect == 2);
			}
		}
		/// <summary>
		/// Equality is by master_id alone: num and all other fields are ignored. A null or
		/// non-element argument gives false. Both sides read master_id, so comparing an entry that
		/// lacks it throws here.
		/// </summary>
		public  override   bool Equals( object o)
		{
			     APIRespItemListGetElement self = this;
			     APIRespItemListGetElement i = o as APIRespItemListGetElement;
			     bool res = (null != i);
			if (res) {
				res = i.master_id == self.master_id;
			}
			return res;
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text16 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text16);
				UnityEngine.Debug.LogError(text16);
				TestFlightSDK.Log(text16);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespProfileGet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespProfileGet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Fresh wrapper per read. A missing player key is logged by getJsonField and then makes
		/// the APIRespPlayerObject constructor throw.
		/// </summary>
		public   APIRespPlayerObject player
		{
			get
			{
				return new APIRespPlayerObject(getJsonField(_resp,  ("player")));;
			}
			set
			{
				throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition(("cannot assign to "), ("player")));;
			}
		}
		/// <summary>
		/// Each equipList entry is wrapped in an APIRespEquipment in order. A missing key gives an
		/// empty array.
		/// </summary>
		public   APIRespEquipment[] equipList
		{
			get
			{
				     LitJson.JsonData assigned = getJsonField(_resp,  ("equipList"));
				return (null == assigned) ? new APIRespEquipment[0] : ((IEnumerable)assigned).Cast<LitJson.JsonData>().Select(x => new APIRespEquipment(x)).ToArray();
			}
		}
		/// <summary>
		/// Defaults to false when the key is missing or not a JSON boolean, because the failed cast
		/// is swallowed.
		/// </summary>
		public   bool is_friend
		{
			get
			{
				 bool is_friend = default(bool);
				try {
					is_friend = (bool) getJsonField(_resp,  ("is_friend"));
				}
				catch ( System.Exception ) {
				}
				return is_friend;
			}
			set
			{
				this._resp["is_friend"] = (value);
			}
		}
		/// <summary>
		/// Same nested pattern as player. A missing rankdata key throws from the constructor, and
		/// assignment is rejected by the setter.
		/// </summary>
		public   APIRespLogListRankData rankdata
		{
			get
			{
				return new APIRespLogListRankData(getJsonField(_resp,  ("rankdata")));;
			}
			set
			{
				throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition(("cannot assign to "), ("rankdata")));;
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text17 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text17);
				UnityEngine.Debug.LogError(text17);
				TestFlightSDK.Log(text17);
				return null;
			}
		}
	}
	[System.SerializableAttribute]
	public class APIRespProfileCommentSet : APIResponseBaseClass
	{
		LitJson.JsonData _resp;
		public APIRespProfileCommentSet(LitJson.JsonData resp)
		{
			if (!((null != resp))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			}
			_resp = resp;
		}
		/// <summary>
		/// Returns 0 when the field is absent or not an integer. The setter writes it back into the
		/// wrapped tree.
		/// </summary>
		public   int textdata_id
		{
			get
			{
				 int textdataId = default(int);
				try {
					textdataId = (int) getJsonField(_resp,  ("textdata_id"));
				}
				catch ( System.Exception ) {
				}
				return textdataId;
			}
			set
			{
				this._resp["textdata_id"] = (value);
			}
		}
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}
		public  bool contains(string key)
		{
			return 	 (_resp as IDictionary).Contains(key);
		}
		/// <summary>
		/// Same lookup and logging as every other copy. A miss returns null, which the integer
		/// getter above turns into 0.
		/// </summary>
		public static LitJson.JsonData getJsonField( LitJson.JsonData d,  string n)
		{
			if ((	      (d as IDictionary).Contains(n))) {
				return d[n];;
			}
			else {
				string text18 = new System.Text.StringBuilder("no key ").Append(n).Append(" found").ToString().ToString();
				NetLogger.NetLog(text18);
				UnityEngine.Debug.LogError(text18);
				TestFlightSDK.Log(text18);
				return null;
			}
		}
	}
}
