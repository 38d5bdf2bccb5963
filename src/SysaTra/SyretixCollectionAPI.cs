/*
 * Wraps LitJson response nodes from the collection, gots, title, present, wants and payment API
 * calls in typed accessors. Each class keeps the JsonData node it was built with and refuses a
 * null node. List properties wrap each element of a child array in another wrapper on every read,
 * so the collection list leads to series and then to single collections. Scalar getters go through
 * getJsonField and turn a failed lookup or cast into 0, false or null. Master-id getters index the
 * node directly and convert through a checked uint cast, and setters write back into the wrapped
 * node.
 */
using System;
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using LitJson;

namespace SysaTra
{
//------------------------------
// [ COLLECTION ]
//------------------------------
	[System.Serializable]
	public class APIRespCollectionListGet : APIResponseBaseClass{
		/// <summary>
		/// The wrapped node is kept by reference and never reassigned, so setters on this wrapper
		/// or its child wrappers change the same tree that Json returns.
		/// </summary>
		private JsonData _resp;
		/// <summary>
		/// Throwing on null is what lets every member dereference _resp without its own check; a
		/// missing child object therefore fails at the point its wrapper is built.
		/// </summary>
		public APIRespCollectionListGet(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// A fresh array of new wrappers is built on each read, so callers that loop over it more
		/// than once should keep the result. A missing key gives an empty array, not null, so
		/// foreach over it needs no guard.
		/// </summary>
		public APIRespSeries[] seriesList {
			get {
				JsonData list = getJsonField(_resp, "seriesList");
				return list == null? new APIRespSeries[]{}: Enumerable.Range(0, list.Count).Select(i => new APIRespSeries(list[i])).ToArray();
			}
		}
		/// <summary>
		/// Adds up each series' own count of owned collections. For two series with 3 and 2 owned
		/// collections the result is 5. A missing series list gives 0.
		/// </summary>
		public int total_collection_num {
				get {
					int i = 0;
					foreach( APIRespSeries resp in seriesList ){
						// The checked addition throws OverflowException rather than wrapping to a
						// negative total.
						i = checked(i + resp.total_collection_num);
					}
					return i;
				}
			}
		/// <summary>
		/// Counts series whose is_complete reads true. A series with no is_complete key reads as
		/// false, so it is not counted, although the missing key is still logged.
		/// </summary>
		public int total_complete_num {
			get {
				int i = 0;
				foreach( APIRespSeries resp in seriesList ){
					if( resp.is_complete )
						i++;
				}
				return i;
			}
		}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		/// <summary>
		/// Checks for a key without logging, unlike getJsonField, so it suits optional fields that
		/// would otherwise raise three error logs.
		/// </summary>
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		/// <summary>
		/// Returns null for a missing key after logging it to the network log, the Unity error log
		/// and the TestFlight log. Callers must handle that null: list getters turn it into an
		/// empty array, scalar getters into a default, and child-object getters pass it to a
		/// constructor that throws.
		/// </summary>
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
	}
	
//------------------------------
// [ GOTS ]
//------------------------------
	
	[System.Serializable]
	public class APIRespGotsDo : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespGotsDo(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}	}
	
	[System.Serializable]
	public class APIRespGotsListGet : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespGotsListGet(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// Same pattern as the other list getters: an empty array when gots_list is absent,
		/// otherwise one APIRespGots per array element.
		/// </summary>
		public APIRespGots[] gots_list {
			get {
				JsonData list = getJsonField(_resp, "gots_list");
				return list == null? new APIRespGots[]{}: Enumerable.Range(0, list.Count).Select(i => new APIRespGots(list[i])).ToArray();
			}
		}
		/// <summary>
		/// A missing key yields null, and the cast then throws. The catch also swallows a
		/// non-integer value, so both cases return 0. For example, a response without total reads
		/// as 0 after the lookup is logged.
		/// </summary>
		public int total {
				get {
					try {
						return (int)getJsonField(_resp, "total");
					} catch (Exception) {	}
					return 0;
				}
				// Writes an int node into the wrapped JSON, creating the key if it was missing;
				// later reads then return this value.
				set { _resp["total"] = value; }
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
	}
	
	[System.Serializable]
	public class APIRespGots : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespGots(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// The player object is not defaulted: when the key is missing, getJsonField returns null
		/// and the APIRespPlayerObject constructor throws. Assignment always throws, so the nested
		/// object can only be changed through the wrapper it returns.
		/// </summary>
		public APIRespPlayerObject player {
			get { return new APIRespPlayerObject(getJsonField(_resp, "player"));}
			set { throw new Exception("cannot assign to "+"player"); }
		}
		/// <summary>
		/// A missing key or a non-string value both come back as null, because the failing cast is
		/// caught.
		/// </summary>
		public string comment {
				get {
					try {
						return (string)getJsonField(_resp, "comment");
					} catch (Exception) {	}
					return null;
				}
				set { _resp["comment"] = value; }
			}
		
		/// <summary>
		/// Parsing is left to JsonValueGetter on the whole node, so the format rules for c_time are
		/// the ones that class applies.
		/// </summary>
		public DateTime c_time {
				get {
					APIRespGots self = this;
					return new JsonValueGetter(self.Json).getDateTime("c_time");
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
	
//------------------------------
// [ TITLE ]
//------------------------------
	[System.Serializable]
	public class APIRespTitleListGet : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespTitleListGet(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// Returns an empty array when titles is absent; each element is wrapped as
		/// APIRespTitleData sharing the original node.
		/// </summary>
		public APIRespTitleData[] titles {
			get {
				JsonData list = getJsonField(_resp, "titles");
				return list == null? new APIRespTitleData[]{}: Enumerable.Range(0, list.Count).Select(i => new APIRespTitleData(list[i])).ToArray();
			}
		}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
	}
	
	[System.Serializable]
	public class APIRespTitleData : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespTitleData(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public TitleMaster master {
				get {
					// Indexes _resp directly instead of using getJsonField, so a missing master_id
					// throws instead of logging and defaulting. The checked conversion throws
					// OverflowException for negatives; for example, -1 fails before MasterDB is
					// asked.
					var master_id = (int)_resp["master_id"];
					return MasterDB.getTitleMaster(checked((uint)master_id));
				}
			}
		/// <summary>
		/// Uses the same checked conversion as master, so a stored 42 returns 42u and any negative
		/// id throws rather than wrapping to a large unsigned value.
		/// </summary>
		public uint master_id {
				get {
					var master_id = (int)_resp["master_id"];
					return checked((uint)master_id);
				}
			}
		
		public DateTime got_time {
				get {
					APIRespTitleData self = this;
					return new JsonValueGetter(self.Json).getDateTime("got_time");
				}
			}
		
		/// <summary>
		/// Needs a valid master_id and a TitleMaster from MasterDB, because the text id comes from
		/// the master. It is then turned into text through masterText.
		/// </summary>
		public string description {
				get {
					APIRespTitleData self = this;
					return self.masterText((int)self.master.txt_tmid);
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
	
	[System.Serializable]
	public class APIRespTitleSet : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespTitleSet(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// Reads the id from title_id rather than master_id, with the same direct indexing and
		/// checked conversion, so a missing or negative id throws.
		/// </summary>
		public TitleMaster title {
				get {
					var title_id = (int)_resp["title_id"];
					return MasterDB.getTitleMaster(checked((uint)title_id));
				}
			}
		public uint title_id {
				get {
					var title_id = (int)_resp["title_id"];
					return checked((uint)title_id);
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
	}
// SERIES
	[System.Serializable]
	public class APIRespSeries : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespSeries(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public CollectionSeriesMaster master {
				get {
					var master_id = (int)_resp["master_id"];
					return MasterDB.getCollectionSeriesMaster(checked((uint)master_id));
				}
			}
		public uint master_id {
				get {
					var master_id = (int)_resp["master_id"];
					return checked((uint)master_id);
				}
			}
		/// <summary>
		/// A missing or non-boolean is_complete reads as false. The setter writes the flag back
		/// into the shared node, which changes what total_complete_num counts on the parent list.
		/// </summary>
		public bool is_complete {
				get {
					try {
						return (bool)getJsonField(_resp, "is_complete");
					} catch (Exception) {	}
					return false;
				}
				set { _resp["is_complete"] = value; }
			}
		
		/// <summary>
		/// Each read wraps the collectionList array anew; an absent key gives an empty array.
		/// </summary>
		public APIRespCollection[] collectionList {
			get {
				JsonData list = getJsonField(_resp, "collectionList");
				return list == null? new APIRespCollection[]{}: Enumerable.Range(0, list.Count).Select(i => new APIRespCollection(list[i])).ToArray();
			}
		}
		/// <summary>
		/// Counts entries that are owned, not the quantity held. For nums 0, 3 and 1 the result is
		/// 2, since only num &gt; 0 counts and a missing num reads as 0.
		/// </summary>
		public int total_collection_num {
				get {
					APIRespSeries self = this;
					int total = 0;
					foreach( APIRespCollection resp in self.collectionList ){
						if( resp.num > 0)
							total++;
					}
					return total;
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
// COLLECTION
	[System.Serializable]
	public class APIRespCollection : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespCollection(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// Looks up the collection master by the checked master_id; a missing key or a negative id
		/// throws before MasterDB is called.
		/// </summary>
		public CollectionMaster master {
				get {
					var master_id = (int)_resp["master_id"];
					return MasterDB.getCollectionMaster(checked((uint)master_id));
				}
			}
		public uint master_id {
				get {
					var master_id = (int)_resp["master_id"];
					return checked((uint)master_id);
				}
			}
		/// <summary>
		/// A missing num reads as 0, which total_collection_num in the series treats as not owned.
		/// </summary>
		public int num {
				get {
					try {
						return (int)getJsonField(_resp, "num");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["num"] = value; }
			}
		
		/// <summary>
		/// Goes through master, so it throws when master_id is missing or negative; the text id
		/// comes from the master's txt_tmid.
		/// </summary>
		public string description {
				get {
					APIRespCollection self = this;
					return self.masterText((int)self.master.txt_tmid);
				}
			}
		
		/// <summary>
		/// Chains two lookups: first the collection master for this entry, then the series master
		/// through the series_master_id that master holds.
		/// </summary>
		public CollectionSeriesMaster series {
				get {
					APIRespCollection self = this;
					return MasterDB.getCollectionSeriesMaster(self.master.series_master_id);
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
	
//------------------------------
// [ PRESENT ]
//------------------------------
	
	[System.Serializable]
	public class APIRespPresentSend : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespPresentSend(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}	}
	
	[System.Serializable]
	public class APIRespPresentListGet : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespPresentListGet(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// An absent present_list yields an empty array; total is read separately and is not
		/// checked against this array's length.
		/// </summary>
		public APIRespPresentData[] present_list {
			get {
				JsonData list = getJsonField(_resp, "present_list");
				return list == null? new APIRespPresentData[]{}: Enumerable.Range(0, list.Count).Select(i => new APIRespPresentData(list[i])).ToArray();
			}
		}
		public int total {
				get {
					try {
						return (int)getJsonField(_resp, "total");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["total"] = value; }
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
	}

	[System.Serializable]
	public class APIRespPresentData : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespPresentData(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// A missing or non-integer id reads as 0 after the lookup is logged.
		/// </summary>
		public int id {
				get {
					try {
						return (int)getJsonField(_resp, "id");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["id"] = value; }
			}
		public APIRespPlayerObject player {
			get { return new APIRespPlayerObject(getJsonField(_resp, "player"));}
			set { throw new Exception("cannot assign to "+"player"); }
		}
		/// <summary>
		/// Like player, a missing item key makes the constructor throw rather than returning a
		/// default.
		/// </summary>
		public APIRespPresentItem item {
			get { return new APIRespPresentItem(getJsonField(_resp, "item"));}
			set { throw new Exception("cannot assign to "+"item"); }
		}
		public DateTime c_time {
				get {
					APIRespPresentData self = this;
					return new JsonValueGetter(self.Json).getDateTime("c_time");
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
	
	[System.Serializable]
	public class APIRespPresentItem : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespPresentItem(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public int prize_type {
				get {
					try {
						return (int)getJsonField(_resp, "prize_type");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["prize_type"] = value; }
			}
		public int prize_value {
				get {
					try {
						return (int)getJsonField(_resp, "prize_value");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["prize_value"] = value; }
			}
		/// <summary>
		/// A missing equip key makes the APIRespEquipment constructor throw, so callers should
		/// check isEquip or contains("equip") first.
		/// </summary>
		public APIRespEquipment equip {
			get { return new APIRespEquipment(getJsonField(_resp, "equip"));}
			set { throw new Exception("cannot assign to "+"equip"); }
		}
		public int num {
				get {
					try {
						return (int)getJsonField(_resp, "num");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["num"] = value; }
			}
		
		/// <summary>
		/// A plain cast of prize_type. An enum cast does not check the value, so an integer with no
		/// named member passes through unchanged, and a missing prize_type becomes the enum's 0
		/// value.
		/// </summary>
		public APIPresentType type {
				get {
					APIRespPresentItem self = this;
					return (APIPresentType)self.prize_type;
				}
			}
		public ItemMaster item {
				get {
					APIRespPresentItem self = this;
					// Only an ITEM prize gives a master, looked up with prize_value as the id;
					// every other type gives null. A negative prize_value on an ITEM throws in the
					// checked conversion.
					return self.prize_type == (int)APIPresentType.ITEM? MasterDB.getItemMaster(checked((uint)self.prize_value)): null;
				}
			}
		public bool isEquip {
				get {
					APIRespPresentItem self = this;
					return self.prize_type == (int)APIPresentType.EQUIP;
				}
			}
		public int gold {
				get {
					APIRespPresentItem self = this;
					// -1 marks a prize that is not gold, so a GOLD prize with prize_value 500
					// gives 500 and an ITEM prize gives -1.
					return self.prize_type == (int)APIPresentType.GOLD? self.prize_value: -1;
				}
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}

	[System.Serializable]
	public class APIRespPresentReceive : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespPresentReceive(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}	}
	
//------------------------------
// [ WANTS ]
//------------------------------
	
	[System.Serializable]
	public class APIRespWantsSet : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespWantsSet(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// An absent wants key yields an empty array, and each element shares its node with this
		/// response.
		/// </summary>
		public APIRespWantItem[] wants {
			get {
				JsonData list = getJsonField(_resp, "wants");
				return list == null? new APIRespWantItem[]{}: Enumerable.Range(0, list.Count).Select(i => new APIRespWantItem(list[i])).ToArray();
			}
		}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
	}
	
	[System.Serializable]
	public class APIRespWantItem : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespWantItem(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// Defaults to 0 when the key is missing; type and available read this value.
		/// </summary>
		public int item_type {
				get {
					try {
						return (int)getJsonField(_resp, "item_type");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["item_type"] = value; }
			}
		public int item_id {
				get {
					try {
						return (int)getJsonField(_resp, "item_id");
					} catch (Exception) {	}
					return 0;
				}
				set { _resp["item_id"] = value; }
			}
		/// <summary>
		/// Copies the two fields into a request argument for the wants set call. The checked
		/// conversion throws for a negative item_id, while 0 passes through as 0u.
		/// </summary>
		public SyretixWantsSetApiArgs.WantItem toApiArg {
				get {
					APIRespWantItem self = this;
					var item = new SyretixWantsSetApiArgs.WantItem();
					item.item_type = self.item_type;
					item.item_id = checked((uint)self.item_id);
					return item;
				}
			}
		public APIItemType type {
				get {
					APIRespWantItem self = this;
					return (APIItemType)self.item_type;
				}
			}
		public bool available {
				get {
					APIRespWantItem self = this;
					// An id of 0 or below means an empty slot, so the item is unavailable whatever
					// its type. Otherwise only EQUIP and ITEM types count.
					return self.item_id <= 0? false: (self.type == APIItemType.EQUIP || self.type == APIItemType.ITEM);
				}
			}
		public EquipMaster equipMaster {
				get {
					APIRespWantItem self = this;
					// Null unless the type is EQUIP and the id is positive, so no lookup is made
					// for an empty slot.
					return self.type == APIItemType.EQUIP && self.item_id > 0? MasterDB.getEquipMaster(checked((uint)self.item_id)): null;
				}
			}
		public ItemMaster itemMaster {
				get {
					APIRespWantItem self = this;
					return self.type == APIItemType.ITEM && self.item_id > 0? MasterDB.getItemMaster(checked((uint)self.item_id)): null;
				}
			}
		public string name {
				get {
					APIRespWantItem self = this;
					// Returns null for an empty slot, while thumb returns string.Empty for the
					// same case.
					if ( self.item_id <= 0 ) return null;
			
					// ITEM and EQUIP read the name from the matching master; any other type with a
					// positive id gives string.Empty.
					switch (self.type)
					{
						case APIItemType.ITEM: return self.itemMaster.name;
						case APIItemType.EQUIP: return self.equipMaster.name;
					}
			
					return string.Empty;
				}
			}
		public string thumb {
				get {
					APIRespWantItem self = this;
					// Unlike name, an empty slot gives string.Empty, so callers can use the result
					// as a path without a null check.
					if ( self.item_id <= 0 ) return string.Empty;
			
					switch (self.type)
					{
						case APIItemType.ITEM: return self.itemMaster.thumb;
						case APIItemType.EQUIP: return self.equipMaster.thumb;
					}
			
					return string.Empty;
				}
			}
		
		/// <summary>
		/// Resets through the setters, so both keys become 0 in the shared JSON node. Afterwards
		/// available is false, name is null and thumb is empty.
		/// </summary>
		public void clear(){
		APIRespWantItem self = this;
			self.item_type = 0;
			self.item_id = 0;
		}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
	
//------------------------------
// [ PAYMENT ]
//------------------------------
	
	[System.Serializable]
	public class APIRespPaymentStart : APIResponseBaseClass{
		private JsonData _resp;
		public APIRespPaymentStart(JsonData resp){
			if( resp == null ) throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		/// <summary>
		/// A missing or non-string transaction_id comes back as null after the lookup is logged, so
		/// callers must check for null before using it.
		/// </summary>
		public string transaction_id {
				get {
					try {
						return (string)getJsonField(_resp, "transaction_id");
					} catch (Exception) {	}
					return null;
				}
				set { _resp["transaction_id"] = value; }
			}
		
		public JsonData Json {
			get { return _resp; }
		}
		
		public bool contains( string key ) {
			return ((IDictionary)_resp).Contains(key);
		}
		
		static public JsonData getJsonField( JsonData d, string n) {
			if( ((IDictionary)d).Contains(n) == false ){
				NetLogger.NetLog("no key "+n+" found");
				UnityEngine.Debug.LogError("no key "+n+" found");
				TestFlightSDK.Log("no key "+n+" found");
				return null;
			}
           	return d[n];
		}
		
	}
}
