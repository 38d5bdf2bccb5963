/*
 * Wraps server replies held as LitJson JsonData objects in typed views, one class per kind of
 * reply: gacha draws, shop entry, purchase and sale, equipment lists and equipping, composition,
 * battles and user registration. Each class keeps the reply it was built with and reads fields on
 * demand through its own getJsonField. On a missing key, getJsonField logs to three sinks and
 * returns null instead of throwing. List fields become a fresh array on every read: a small
 * closure holds the JSON list, and a generator hands it to a JsonListEnumerator with a per-element
 * converter. Scalar getters swallow lookup and cast failures and fall back to false or 0, while
 * scalar setters write straight into the shared JsonData, so Json and later reads see the change.
 */
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespGatyaDo : APIResponseBaseClass {
		/// <summary>
		/// The reply object that every getter reads and every scalar setter writes. Json returns
		/// this same instance, so edits made through it show up in later getter results.
		/// </summary>
		private JsonData _resp; 
/// <summary>
/// Rejects a null reply with AssertionFailedException, so later getters can index _resp without a
/// null check. All the response classes in this file start with the same guard.
/// </summary>
public APIRespGatyaDo(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Rebuilds the array on every read, so cache the result before looping over it. A missing "prizes"
/// key gives an empty array after getJsonField has logged it; otherwise each list element is
/// wrapped in an APIRespPrizeItem.
/// </summary>
public APIRespPrizeItem[] prizes {
			get { {
				 // A new closure per read carries the JSON list to the generator, which keeps only
				 // a reference to it.
				 PrizesClosure closure = new PrizesClosure();
				 closure.source = getJsonField(_resp, "prizes");
				 return closure.source == null ? new APIRespPrizeItem[0] : ((APIRespPrizeItem[])(Builtins.array(typeof(APIRespPrizeItem), (System.Collections.IEnumerable)new PrizesGenerator(closure)))); 
			 }
			 }
		 }
/// <summary>
/// Wraps the "equip" object in a new APIRespLogListGetEquip on each read. When the key is missing,
/// getJsonField returns null and that null is what the constructor receives.
/// </summary>
public APIRespLogListGetEquip equip {
			get { {
				 return new APIRespLogListGetEquip(getJsonField(_resp, "equip")); 
			 }
			 }
// Nested objects cannot be replaced through this view: assigning always throws with the message
// "cannot assign to equip".
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "equip"))))); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
/// <summary>
/// Tests for a top-level key without the logging that getJsonField does on a miss, so it can probe
/// optional fields quietly.
/// </summary>
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
/// <summary>
/// Lookup used by every getter in this class. It returns the child value when the reply object has
/// key n. Otherwise it builds the message "no key n found", sends it to NetLogger, the Unity error
/// console and TestFlightSDK, then returns null. Each caller decides what null means: an empty
/// array for lists, or 0 or false through a caught cast for scalars.
/// </summary>
public static JsonData getJsonField(JsonData d, string n) {
			// The cast works because LitJson's JsonData implements IDictionary; Contains checks
			// the keys of the reply object.
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
/// <summary>
/// Holds the JSON list for one read of prizes. A new instance is made per read, so reads never
/// share state.
/// </summary>
[System.Serializable]
internal class PrizesClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class PrizesGenerator : Boo.Lang.GenericGenerator<APIRespPrizeItem> {
/// <summary>
/// Every enumerator this generator hands out reads the same closure, so enumerating twice walks the
/// same JSON list.
/// </summary>
internal PrizesClosure closure;
public PrizesGenerator(PrizesClosure closure) { {
			 this.closure = closure; 
		 }
		 }
/// <summary>
/// Each call starts a new enumerator over the same source; this is what Builtins.array walks to
/// fill the result array.
/// </summary>
public override System.Collections.Generic.IEnumerator<APIRespPrizeItem> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespPrizeItem>
{
	/// <summary>
	/// The base JsonListEnumerator walks closure.source, and the lambda turns each element o into
	/// an APIRespPrizeItem.
	/// </summary>
	public Enumerator(PrizesClosure closure) : base(closure.source, o => new APIRespPrizeItem(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespShopEnter : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespShopEnter(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Reads "is_beginner" as a bool. A missing key (null from getJsonField) or a non-boolean value
/// makes the lookup or cast throw; the catch swallows it and false is returned. The setter writes
/// into _resp, so later reads and Json see the new value.
/// </summary>
public bool is_beginner {
			get { {
				 bool ret = false;
				 try { {
					 ret = (bool)(getJsonField(_resp, "is_beginner")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["is_beginner"] = value; 
			 }
			 }
		 }
/// <summary>
/// Items from "shopItemInfos", one wrapper per element. A missing key yields an empty array, and
/// each read builds a new array.
/// </summary>
public APIRespShopItemInfo[] shopItemInfos {
			get { {
				 ShopItemInfosClosure closure = new ShopItemInfosClosure();
				 closure.source = getJsonField(_resp, "shopItemInfos");
				 return closure.source == null ? new APIRespShopItemInfo[0] : ((APIRespShopItemInfo[])(Builtins.array(typeof(APIRespShopItemInfo), (System.Collections.IEnumerable)new ShopItemInfosGenerator(closure)))); 
			 }
			 }
		 }
/// <summary>
/// Works like shopItemInfos but reads "shopGatyaInfos" through its own closure and generator; both
/// produce APIRespShopItemInfo.
/// </summary>
public APIRespShopItemInfo[] shopGatyaInfos {
			get { {
				 ShopGatyaInfosClosure closure = new ShopGatyaInfosClosure();
				 closure.source = getJsonField(_resp, "shopGatyaInfos");
				 return closure.source == null ? new APIRespShopItemInfo[0] : ((APIRespShopItemInfo[])(Builtins.array(typeof(APIRespShopItemInfo), (System.Collections.IEnumerable)new ShopGatyaInfosGenerator(closure)))); 
			 }
			 }
		 }
		// The shop's banner image name; empty when missing.
		public string logo {
			get {
				// A missing "logo" is still logged by getJsonField. A value that is present but
				// not text makes the cast throw instead of falling back to empty.
				JsonData d = getJsonField(_resp, "logo");
				return d == null ? string.Empty : (string)d;
			}
		}
		// Added to every price shown; 0 when missing.
		public int price_offset {
			get {
				// The cast is not guarded here, so a value that is present but not an integer
				// throws instead of giving 0.
				JsonData d = getJsonField(_resp, "price_offset");
				return d == null ? 0 : (int)d;
			}
		}
		// The gachas on sale: "gatyas" [{master_id, start_at, close_at}], each gacha's master with
		// its sale period and the reply's "server_time" set on it.
		public GatyaMaster[] gatyas {
			get {
				// A missing "gatyas" key is logged and gives an empty array; an empty list gives a
				// zero-length array through the loop below.
				JsonData list = getJsonField(_resp, "gatyas");
				if (list == null) return new GatyaMaster[0];
				// The server time is read once per call and the same text is set on every gacha.
				// optionalText yields empty text without logging when it is absent.
				string now = optionalText(_resp, "server_time");
				GatyaMaster[] ret = new GatyaMaster[list.Count];
				for (int i = 0; i < list.Count; i++) {
					// master_id is read as int and then converted under checked, so a negative id
					// such as -1 throws OverflowException while 5 becomes 5u. The master comes
					// from MasterDB, and its sale-period fields are then assigned from this entry.
					GatyaMaster g = MasterDB.getGatyaMaster(checked((uint)(int)list[i]["master_id"]));
					g.start_at = optionalText(list[i], "start_at");
					g.close_at = optionalText(list[i], "close_at");
					g.server_time = now;
					ret[i] = g;
				}
				return ret;
			}
		}
		// The items on sale: "items" [{master_id}], as item masters.
		public ItemMaster[] items {
			get {
				JsonData list = getJsonField(_resp, "items");
				if (list == null) return new ItemMaster[0];
				ItemMaster[] ret = new ItemMaster[list.Count];
				for (int i = 0; i < list.Count; i++) {
					// Uses the same checked id conversion as gatyas, so a negative master_id
					// throws. The masters are returned as MasterDB gives them, with no fields
					// assigned.
					ret[i] = MasterDB.getItemMaster(checked((uint)(int)list[i]["master_id"]));
				}
				return ret;
			}
		}
		// A text that may be missing or null: empty then.
		static string optionalText(JsonData d, string n) {
			// Unlike getJsonField, this never logs, so absent optional fields stay quiet. A value
			// that is present but not text still makes the cast throw.
			if (!((System.Collections.IDictionary)d).Contains(n) || d[n] == null) return string.Empty;
			return (string)d[n];
		}
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
/// <summary>
/// Same lookup and logging as in APIRespGatyaDo; logo, price_offset and the list getters all go
/// through it.
/// </summary>
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
/// <summary>
/// Each list getter has its own closure type, even where two lists share an element type.
/// </summary>
[System.Serializable]
internal class ShopItemInfosClosure {
internal JsonData source;
}
/// <summary>
/// Carries the "shopGatyaInfos" list for one read, kept apart from the shopItemInfos closure.
/// </summary>
[System.Serializable]
internal class ShopGatyaInfosClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class ShopItemInfosGenerator : Boo.Lang.GenericGenerator<APIRespShopItemInfo> {
internal ShopItemInfosClosure closure;
public ShopItemInfosGenerator(ShopItemInfosClosure closure) { {
			 this.closure = closure; 
		 }
		 }
/// <summary>
/// Returns a new enumerator each time, all reading the same closure.source.
/// </summary>
public override System.Collections.Generic.IEnumerator<APIRespShopItemInfo> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespShopItemInfo>
{
	/// <summary>
	/// Wraps each shopItemInfos element in APIRespShopItemInfo.
	/// </summary>
	public Enumerator(ShopItemInfosClosure closure) : base(closure.source, o => new APIRespShopItemInfo(o)) { }
}
}
[System.Serializable]
internal sealed partial class ShopGatyaInfosGenerator : Boo.Lang.GenericGenerator<APIRespShopItemInfo> {
internal ShopGatyaInfosClosure closure;
public ShopGatyaInfosGenerator(ShopGatyaInfosClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespShopItemInfo> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespShopItemInfo>
{
	/// <summary>
	/// Wraps each shopGatyaInfos element in APIRespShopItemInfo, the same type as shopItemInfos.
	/// </summary>
	public Enumerator(ShopGatyaInfosClosure closure) : base(closure.source, o => new APIRespShopItemInfo(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespShopBuy : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespShopBuy(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// The "items" list as plain integers, each element cast with (int). A missing key gives an empty
/// array. An element that is not an integer makes the cast throw while the array is being built.
/// </summary>
public int[] items {
			get { {
				 ItemsClosure closure = new ItemsClosure();
				 closure.source = getJsonField(_resp, "items");
				 return closure.source == null ? new int[0] : ((int[])(Builtins.array(typeof(int), (System.Collections.IEnumerable)new ItemsGenerator(closure)))); 
			 }
			 }
		 }
		public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
[System.Serializable]
internal class ItemsClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class ItemsGenerator : Boo.Lang.GenericGenerator<int> {
internal ItemsClosure closure;
public ItemsGenerator(ItemsClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<int> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<int>
{
	/// <summary>
	/// The converter is a bare cast, so every list element must be stored as a JSON int.
	/// </summary>
	public Enumerator(ItemsClosure closure) : base(closure.source, o => (int)o) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	/// <summary>
	/// Has no typed fields; callers read this reply only through Json, contains or getJsonField.
	/// </summary>
	[System.Serializable]
	public class APIRespShopSell : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespShopSell(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespEquipList : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespEquipList(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Equipment entries from "equipList", rebuilt on every read and empty when the key is missing.
/// </summary>
public APIRespEquipment[] equipList {
			get { {
				 EquipListClosure closure = new EquipListClosure();
				 closure.source = getJsonField(_resp, "equipList");
				 return closure.source == null ? new APIRespEquipment[0] : ((APIRespEquipment[])(Builtins.array(typeof(APIRespEquipment), (System.Collections.IEnumerable)new EquipListGenerator(closure)))); 
			 }
			 }
		 }
/// <summary>
/// The same conversion applied to "equipOthers", through its own closure and generator.
/// </summary>
public APIRespEquipment[] equipOthers {
			get { {
				 EquipOthersClosure closure = new EquipOthersClosure();
				 closure.source = getJsonField(_resp, "equipOthers");
				 return closure.source == null ? new APIRespEquipment[0] : ((APIRespEquipment[])(Builtins.array(typeof(APIRespEquipment), (System.Collections.IEnumerable)new EquipOthersGenerator(closure)))); 
			 }
			 }
		 }
/// <summary>
/// Scans equipList for the first entry whose position equals the numeric value of eqtype. It
/// returns null when nothing matches or the list is missing. For positions [2, 0, 2] and an eqtype
/// worth 2, the entry at index 0 is returned and the loop stops there.
/// </summary>
public APIRespEquipment firstSlotEquipment(EquipmentType eqtype) {
			APIRespEquipment ret = null;
			// Read once into a local, because each read of equipList rebuilds and reconverts the
			// whole array.
			APIRespEquipment[] equipments = equipList;
			for (int i = 0; i < equipments.Length; ++i) {
				if (equipments[i].position == (int)eqtype) { {
					ret = equipments[i];
					break;
				}
				}
			}
			return ret;
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
/// <summary>
/// Carries the "equipList" JSON for one read of equipList.
/// </summary>
[System.Serializable]
internal class EquipListClosure {
internal JsonData source;
}
/// <summary>
/// Carries the "equipOthers" JSON for one read of equipOthers.
/// </summary>
[System.Serializable]
internal class EquipOthersClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class EquipListGenerator : Boo.Lang.GenericGenerator<APIRespEquipment> {
internal EquipListClosure closure;
public EquipListGenerator(EquipListClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespEquipment> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespEquipment>
{
	/// <summary>
	/// Each equipList element becomes an APIRespEquipment.
	/// </summary>
	public Enumerator(EquipListClosure closure) : base(closure.source, o => new APIRespEquipment(o)) { }
}
}
[System.Serializable]
internal sealed partial class EquipOthersGenerator : Boo.Lang.GenericGenerator<APIRespEquipment> {
internal EquipOthersClosure closure;
public EquipOthersGenerator(EquipOthersClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespEquipment> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespEquipment>
{
	/// <summary>
	/// Each equipOthers element becomes an APIRespEquipment, the same type as equipList.
	/// </summary>
	public Enumerator(EquipOthersClosure closure) : base(closure.source, o => new APIRespEquipment(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespEquipListAll : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespEquipListAll(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Works like APIRespEquipList.equipList, but through this class's own nested closure and generator
/// types.
/// </summary>
public APIRespEquipment[] equipList {
			get { {
				 EquipListClosure closure = new EquipListClosure();
				 closure.source = getJsonField(_resp, "equipList");
				 return closure.source == null ? new APIRespEquipment[0] : ((APIRespEquipment[])(Builtins.array(typeof(APIRespEquipment), (System.Collections.IEnumerable)new EquipListGenerator(closure)))); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
[System.Serializable]
internal class EquipListClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class EquipListGenerator : Boo.Lang.GenericGenerator<APIRespEquipment> {
internal EquipListClosure closure;
public EquipListGenerator(EquipListClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespEquipment> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespEquipment>
{
	/// <summary>
	/// Wraps each element in APIRespEquipment.
	/// </summary>
	public Enumerator(EquipListClosure closure) : base(closure.source, o => new APIRespEquipment(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespEvoEquipSetList : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespEvoEquipSetList(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Entries of "equipSetList" wrapped as APIRespEquipment. A missing key gives an empty array, and
/// each read builds a new array.
/// </summary>
public APIRespEquipment[] equipSetList {
			get { {
				 EquipSetListClosure closure = new EquipSetListClosure();
				 closure.source = getJsonField(_resp, "equipSetList");
				 return closure.source == null ? new APIRespEquipment[0] : ((APIRespEquipment[])(Builtins.array(typeof(APIRespEquipment), (System.Collections.IEnumerable)new EquipSetListGenerator(closure)))); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
[System.Serializable]
internal class EquipSetListClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class EquipSetListGenerator : Boo.Lang.GenericGenerator<APIRespEquipment> {
internal EquipSetListClosure closure;
public EquipSetListGenerator(EquipSetListClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespEquipment> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespEquipment>
{
	/// <summary>
	/// Each equipSetList element becomes an APIRespEquipment.
	/// </summary>
	public Enumerator(EquipSetListClosure closure) : base(closure.source, o => new APIRespEquipment(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	/// <summary>
	/// Carries no typed fields, only the raw reply and the shared lookups.
	/// </summary>
	[System.Serializable]
	public class APIRespEquipDo : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespEquipDo(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public class APIRespCompositionCheck : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespCompositionCheck(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Reads "money" as int. A missing key or non-integer value is swallowed and 0 is returned, so 0
/// alone cannot tell a zero amount from an absent one; contains can tell them apart.
/// </summary>
public int money {
			get { {
				 int ret = 0;
				 try { {
					 ret = (int)(getJsonField(_resp, "money")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["money"] = value; 
			 }
			 }
		 }
/// <summary>
/// Wraps "equipUpdate" in a new APIRespEquipUpdate on each read; assigning always throws.
/// </summary>
public APIRespEquipUpdate equipUpdate {
			get { {
				 return new APIRespEquipUpdate(getJsonField(_resp, "equipUpdate")); 
			 }
			 }
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "equipUpdate"))))); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public class APIRespCompositionDo : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespCompositionDo(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Wraps "equip" in a new APIRespEquipment on each read; a missing key passes null to the
/// constructor.
/// </summary>
public APIRespEquipment equip {
			get { {
				 return new APIRespEquipment(getJsonField(_resp, "equip")); 
			 }
			 }
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "equip"))))); 
			 }
			 }
		 }
/// <summary>
/// Same wrapper type and read-only rule as APIRespCompositionCheck.equipUpdate.
/// </summary>
public APIRespEquipUpdate equipUpdate {
			get { {
				 return new APIRespEquipUpdate(getJsonField(_resp, "equipUpdate")); 
			 }
			 }
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "equipUpdate"))))); 
			 }
			 }
		 }
/// <summary>
/// Returns false both when the reply says false and when "success" is missing or not boolean, so
/// only true is conclusive. The setter writes back into _resp.
/// </summary>
public bool success {
			get { {
				 bool ret = false;
				 try { {
					 ret = (bool)(getJsonField(_resp, "success")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["success"] = value; 
			 }
			 }
		 }
/// <summary>
/// Read from "equipnum", but wrapped in the same type that APIRespGatyaDo.equip uses.
/// </summary>
public APIRespLogListGetEquip equipnum {
			get { {
				 return new APIRespLogListGetEquip(getJsonField(_resp, "equipnum")); 
			 }
			 }
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "equipnum"))))); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespBattleListGet : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespBattleListGet(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Players from "PlayerList" (the key is spelled with a capital P), each wrapped in
/// APIRespPlayerObject. A missing key gives an empty array.
/// </summary>
public APIRespPlayerObject[] PlayerList {
			get { {
				 PlayerListClosure closure = new PlayerListClosure();
				 closure.source = getJsonField(_resp, "PlayerList");
				 return closure.source == null ? new APIRespPlayerObject[0] : ((APIRespPlayerObject[])(Builtins.array(typeof(APIRespPlayerObject), (System.Collections.IEnumerable)new PlayerListGenerator(closure)))); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
[System.Serializable]
internal class PlayerListClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class PlayerListGenerator : Boo.Lang.GenericGenerator<APIRespPlayerObject> {
internal PlayerListClosure closure;
public PlayerListGenerator(PlayerListClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespPlayerObject> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespPlayerObject>
{
	/// <summary>
	/// Each PlayerList element becomes an APIRespPlayerObject.
	/// </summary>
	public Enumerator(PlayerListClosure closure) : base(closure.source, o => new APIRespPlayerObject(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespBattleStart : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespBattleStart(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Wraps the "player" object on each read; assigning always throws.
/// </summary>
public APIRespPlayerObject player {
			get { {
				 return new APIRespPlayerObject(getJsonField(_resp, "player")); 
			 }
			 }
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "player"))))); 
			 }
			 }
		 }
/// <summary>
/// Equipment list returned with the battle start, rebuilt per read through this class's own
/// closure.
/// </summary>
public APIRespEquipment[] equipList {
			get { {
				 EquipListClosure closure = new EquipListClosure();
				 closure.source = getJsonField(_resp, "equipList");
				 return closure.source == null ? new APIRespEquipment[0] : ((APIRespEquipment[])(Builtins.array(typeof(APIRespEquipment), (System.Collections.IEnumerable)new EquipListGenerator(closure)))); 
			 }
			 }
		 }
/// <summary>
/// Returns 0 when "can_battle" is missing or not an integer; any other value is passed on exactly
/// as the server sent it. The setter writes into _resp.
/// </summary>
public int can_battle {
			get { {
				 int ret = 0;
				 try { {
					 ret = (int)(getJsonField(_resp, "can_battle")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["can_battle"] = value; 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
[System.Serializable]
internal class EquipListClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class EquipListGenerator : Boo.Lang.GenericGenerator<APIRespEquipment> {
internal EquipListClosure closure;
public EquipListGenerator(EquipListClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespEquipment> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespEquipment>
{
	/// <summary>
	/// Each equipList element becomes an APIRespEquipment.
	/// </summary>
	public Enumerator(EquipListClosure closure) : base(closure.source, o => new APIRespEquipment(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public partial class APIRespBattleEnter : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespBattleEnter(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Returns false when "is_win" is false, missing or not boolean; the catch hides which case
/// occurred.
/// </summary>
public bool is_win {
			get { {
				 bool ret = false;
				 try { {
					 ret = (bool)(getJsonField(_resp, "is_win")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["is_win"] = value; 
			 }
			 }
		 }
/// <summary>
/// Wraps the "player" object after the battle; assigning always throws.
/// </summary>
public APIRespPlayerObject player {
			get { {
				 return new APIRespPlayerObject(getJsonField(_resp, "player")); 
			 }
			 }
set { {
				 throw new Exception((string)((string)((Boo.Lang.Runtime.RuntimeServices.op_Addition("cannot assign to ", "player"))))); 
			 }
			 }
		 }
/// <summary>
/// Returns 0 when the key is missing or not an integer, which the collection getter treats as
/// nothing gained.
/// </summary>
public int got_collection_master_id {
			get { {
				 int ret = 0;
				 try { {
					 ret = (int)(getJsonField(_resp, "got_collection_master_id")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["got_collection_master_id"] = value; 
			 }
			 }
		 }
/// <summary>
/// Equipment list returned after the battle, empty when the key is missing.
/// </summary>
public APIRespEquipment[] equipList {
			get { {
				 EquipListClosure closure = new EquipListClosure();
				 closure.source = getJsonField(_resp, "equipList");
				 return closure.source == null ? new APIRespEquipment[0] : ((APIRespEquipment[])(Builtins.array(typeof(APIRespEquipment), (System.Collections.IEnumerable)new EquipListGenerator(closure)))); 
			 }
			 }
		 }
/// <summary>
/// Maps the id to a master only when it is positive. A missing key gives 0 and then null; -3 gives
/// null; 7 gives MasterDB.getCollectionMaster(7u). When the id is positive, its getter runs twice:
/// once for the test and once for the lookup.
/// </summary>
public CollectionMaster collection {
			get { {
				 return got_collection_master_id <= 0 ? (null as CollectionMaster) : MasterDB.getCollectionMaster((uint)(got_collection_master_id)); 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
[System.Serializable]
internal class EquipListClosure {
internal JsonData source;
}
[System.Serializable]
internal sealed partial class EquipListGenerator : Boo.Lang.GenericGenerator<APIRespEquipment> {
internal EquipListClosure closure;
public EquipListGenerator(EquipListClosure closure) { {
			 this.closure = closure; 
		 }
		 }
public override System.Collections.Generic.IEnumerator<APIRespEquipment> GetEnumerator() {
			return new Enumerator(closure); 
		 }

internal sealed class Enumerator : SysaTra.JsonListEnumerator<APIRespEquipment>
{
	/// <summary>
	/// Each equipList element becomes an APIRespEquipment.
	/// </summary>
	public Enumerator(EquipListClosure closure) : base(closure.source, o => new APIRespEquipment(o)) { }
}
}
}
}
namespace SysaTra {
	using System;
	using System.Text;
	using Boo.Lang;
	using Boo.Lang.Runtime;
	using UnityEngine;
	using Random=UnityEngine.Random;
	using LitJson;

	[System.Serializable]
	public class APIRespUserRegist : APIResponseBaseClass {
		private JsonData _resp; 
public APIRespUserRegist(JsonData resp) {
			if (!(resp != null)) { {
				 throw new AssertionFailedException("resp != null"); 
			 }
			 }
			_resp = resp; 
		 }
/// <summary>
/// Reads session_id as int, 0 when it is missing or not an integer. The setter writes into the
/// reply, so Json carries the new value.
/// </summary>
public int session_id {
			get { {
				 int ret = 0;
				 try { {
					 ret = (int)(getJsonField(_resp, "session_id")); 
				 }
				 }
				 catch(Exception) { }
				 ; 
				 return ret; 
			 }
			 }
set { {
				 _resp["session_id"] = value; 
			 }
			 }
		 }
public JsonData Json {
			get { {
				 return _resp; 
			 }
			 }
		 }
public bool contains(string key) {
			return (_resp as System.Collections.IDictionary).Contains(key); 
		 }
/// <summary>
/// Same lookup as in the other replies; a missing key is logged and null is returned.
/// </summary>
public static JsonData getJsonField(JsonData d, string n) {
			if (((System.Collections.IDictionary)(d)).Contains(n)) { {
				 return d[n]; 
			 }
			 }
			 else { {
				 String msg = (new StringBuilder("no key ").Append(n).Append(" found")).ToString().ToString();
				 NetLogger.NetLog(msg);
				 Debug.LogError(msg);
				 TestFlightSDK.Log(msg);
				 return null; 
			 }
			 }
		 }
}
}
