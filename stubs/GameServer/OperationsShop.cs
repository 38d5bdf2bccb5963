// Stands in for the game server's shop and equipment operations: the shop, selling, platform
// payments, gacha, equipment lists, equipping, and composition (levelling and evolution).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
	static partial class Operations
	{
		// Gacha consume types (the client's GatyaMasterConsumeType) and payment types (APIPaymentType).
		const int CONSUME_GATYA_PT = 0;
		const int CONSUME_PAID = 1;
		const int CONSUME_ITEM = 2;
		const int PAYMENT_ITEM = 0;
		const int PAYMENT_GATYA = 1;

		static bool OnSchedule(Request req, JsonObject row)
		{
			int id = Json.Int(row["schedule_master_id"]);
			if (id == 0) return true;
			JsonObject s = req.Data.Master.Row("ScheduleMaster", id);
			return Rules.ParseTime(s["start_time"]) <= req.Now && req.Now <= Rules.ParseTime(s["end_time"]);
		}

		static IEnumerable<JsonObject> ItemsOnSale(Request req)
		{
			return req.Data.Master.Rows("ItemMaster").Where(i => (Json.Int(i["buy_price_r"]) > 0 || Json.Int(i["buy_price_v"]) > 0) && OnSchedule(req, i));
		}

		// The shop's list: every gacha and every item on sale (with the number held).
		static JsonObject ShopEnter(Request req)
		{
			JsonObject p = req.Player;
			JsonArray gatyas = new JsonArray();
			JsonArray gatyaInfos = new JsonArray();
			foreach (JsonObject g in req.Data.Master.Rows("GatyaMaster")) {
				gatyas.Add(new JsonObject { ["master_id"] = Json.Int(g["id"]) });
				gatyaInfos.Add(new JsonObject { ["master_id"] = Json.Int(g["id"]), ["num"] = 0, ["available"] = true });
			}
			JsonArray items = new JsonArray();
			JsonArray itemInfos = new JsonArray();
			foreach (JsonObject i in ItemsOnSale(req)) {
				items.Add(new JsonObject { ["master_id"] = Json.Int(i["id"]) });
				itemInfos.Add(new JsonObject { ["master_id"] = Json.Int(i["id"]), ["num"] = Rules.ItemCount(p, Json.Int(i["id"])), ["available"] = true });
			}
			return Rules.WithPlayer(req, new JsonObject {
				["is_beginner"] = false, ["shopItemInfos"] = itemInfos, ["shopGatyaInfos"] = gatyaInfos,
				["logo"] = "", ["price_offset"] = 0, ["server_time"] = Json.Time(req.Now),
				["gatyas"] = gatyas, ["items"] = items,
			}, null);
		}

		// Sells for their sell_price: type 1 pieces of equipment (item_id = the piece; not worn,
		// 262 otherwise), type 0 items (item_id = the item, num of them; 531 when short).
		static JsonObject ShopSell(Request req)
		{
			JsonObject p = req.Player;
			int type = Json.Int(req.Args["type"]);
			JsonObject[] lines = Rules.Objects(req.Args["items"]).ToArray();
			if (lines.Length == 0) throw new ApiError(Status.ILLEGAL_ARGS, "nothing to sell");
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			if (type == 1) {
				List<JsonObject> pieces = new List<JsonObject>();
				foreach (JsonObject l in lines) {
					JsonObject e = Rules.OwnEquipment(p, Json.Int(l["item_id"]));
					if (Json.Bool(e["equipped"]) || pieces.Contains(e)) throw new ApiError(Status.ILLEGAL_ARGS, "equipment " + Json.Int(e["id"]) + " can't be sold");
					pieces.Add(e);
				}
				foreach (JsonObject e in pieces) {
					Rules.AddGold(p, Json.Int(Rules.EquipMaster(req, e)["sell_price"]));
					Rules.Array(p, "equipment").Remove(e);
				}
			} else {
				foreach (JsonObject l in lines) {
					int id = Json.Int(l["item_id"]);
					int n = Json.Int(l["num"]);
					JsonObject m = req.Data.Master.Row("ItemMaster", id);
					Rules.TakeItem(p, id, n);
					Rules.AddGold(p, Json.Int(m["sell_price"]) * n);
				}
			}
			return Rules.WithPlayer(req, new JsonObject(), before);
		}

		// Starts a platform payment: payment_type 0 for items on sale (item_id, quantity), 1 for a
		// paid gacha (item_id = the gacha). Answers the transaction id the platform's confirmation
		// and then paymentResult or gatyaDo use. 263 until the viewer has done the OAuth handshake
		// (the client then authorizes and asks again).
		static JsonObject PaymentStart(Request req)
		{
			if (!req.Data.IsAuthorized(req.ViewerId)) throw new ApiError(Status.OAUTH_ERROR, "not authorized");
			int type = Json.Int(req.Args["payment_type"]);
			JsonArray lines = new JsonArray();
			foreach (JsonObject l in Rules.Objects(req.Args["items"])) {
				int id = Json.Int(l["item_id"]);
				int n = Json.Int(l["quantity"]);
				if (n <= 0) throw new ApiError(Status.ILLEGAL_ARGS, "quantity " + n);
				if (type == PAYMENT_ITEM) {
					if (!req.Data.Master.Has("ItemMaster", id) || !ItemsOnSale(req).Any(i => Json.Int(i["id"]) == id)) throw new ApiError(Status.ILLEGAL_ARGS, "item " + id + " not on sale");
				} else if (type == PAYMENT_GATYA) {
					if (!req.Data.Master.Has("GatyaMaster", id) || Json.Int(req.Data.Master.Row("GatyaMaster", id)["consume_type"]) != CONSUME_PAID || n != 1) {
						throw new ApiError(Status.ILLEGAL_ARGS, "gacha " + id + " is not paid");
					}
				} else {
					throw new ApiError(Status.ILLEGAL_ARGS, "payment_type " + type);
				}
				lines.Add(new JsonObject { ["item_id"] = id, ["quantity"] = n });
			}
			if (lines.Count == 0) throw new ApiError(Status.ILLEGAL_ARGS, "nothing to pay for");
			string tx = "tx-" + req.ViewerId + "-" + req.Data.NextId();
			req.Data.Transactions[tx] = new JsonObject { ["viewer"] = req.ViewerId, ["type"] = type, ["items"] = lines, ["paid"] = false, ["used"] = false };
			return new JsonObject { ["transaction_id"] = tx };
		}

		// A transaction this server issued to the viewer, of the type given, that the payment platform
		// confirmed paid and not used yet; 532 otherwise.
		static JsonObject Transaction(Request req, string tx, int type)
		{
			JsonObject t;
			if (tx == null || !req.Data.Transactions.TryGetValue(tx, out t) || Json.Int(t["viewer"]) != req.ViewerId
				|| Json.Int(t["type"]) != type || !Json.Bool(t["paid"]) || Json.Bool(t["used"])) {
				throw new ApiError(Status.PAYMENT_FAILED, "no such transaction: " + tx);
			}
			return t;
		}

		// Ends an item payment (once the platform has confirmed it paid): gives the
		// items; an item with a game-money price (buy_price_v) also costs that gold (514 when short).
		// items: the item ids given.
		static JsonObject PaymentResult(Request req)
		{
			JsonObject p = req.Player;
			JsonObject t = Transaction(req, Json.Str(req.Args["transaction_id"]), PAYMENT_ITEM);
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			int gold = Rules.Objects(t["items"]).Sum(l => Json.Int(req.Data.Master.Row("ItemMaster", Json.Int(l["item_id"]))["buy_price_v"]) * Json.Int(l["quantity"]));
			Rules.PayGold(p, gold);
			JsonArray given = new JsonArray();
			foreach (JsonObject l in Rules.Objects(t["items"])) {
				Rules.AddItem(req, p, Json.Int(l["item_id"]), Json.Int(l["quantity"]));
				given.Add(Json.Int(l["item_id"]));
			}
			t["used"] = true;
			return Rules.WithPlayer(req, new JsonObject { ["items"] = given }, before);
		}

		// The rate table in force: event_rate_table during the event, rate_table otherwise.
		static JsonObject RateTable(Request req, JsonObject g)
		{
			JsonObject ev = g["event_rate_table"] as JsonObject;
			if (ev != null && ev.Count > 0 && Rules.ParseTime(g["event_start"]) <= req.Now && req.Now <= Rules.ParseTime(g["event_end"])) return ev;
			return (JsonObject)g["rate_table"];
		}

		// One draw: pays what the gacha costs (consume_num gacha points, 262 when short; consume_num
		// of item consume_value, 531 when short; or the paid transaction of the gacha, 532 without
		// one or before the platform confirmed it paid), and gives one piece of equipment drawn by
		// the weights of its rate table (533 when the holding limit is reached).
		static JsonObject GatyaDo(Request req)
		{
			JsonObject p = req.Player;
			int id = Json.Int(req.Args["gatya_id"]);
			if (!req.Data.Master.Has("GatyaMaster", id)) throw new ApiError(Status.ILLEGAL_ARGS, "no gacha " + id);
			JsonObject g = req.Data.Master.Row("GatyaMaster", id);
			int cost = Json.Int(g["consume_num"]);
			int type = Json.Int(g["consume_type"]);
			JsonObject tx = null;
			if (type == CONSUME_PAID) {
				tx = Transaction(req, Json.Str(req.Args["transaction_id"]), PAYMENT_GATYA);
				if (Json.Int(((JsonArray)tx["items"])[0]["item_id"]) != id) throw new ApiError(Status.PAYMENT_FAILED, "transaction is for another gacha");
			} else if (type == CONSUME_GATYA_PT) {
				if (Json.Int(p["gatya_pt"]) < cost) throw new ApiError(Status.ILLEGAL_ARGS, "not enough gacha points");
			} else if (type == CONSUME_ITEM) {
				if (Rules.ItemCount(p, Json.Int(g["consume_value"])) < cost) throw new ApiError(Status.NO_ITEM, "not enough tickets");
			}
			Rules.CheckEquipRoom(req, p, 1);
			JsonObject rates = RateTable(req, g);
			int sum = rates.Sum(kv => Math.Max(0, Json.Int(kv.Value)));
			if (sum <= 0) throw new ApiError(Status.NO_MASTER_DATA, "gacha " + id + " has no rate table");

			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			if (type == CONSUME_PAID) tx["used"] = true;
			else if (type == CONSUME_GATYA_PT) p["gatya_pt"] = Json.Int(p["gatya_pt"]) - cost;
			else if (type == CONSUME_ITEM) Rules.TakeItem(p, Json.Int(g["consume_value"]), cost);
			int pick = req.Data.Random.Next(sum);
			int masterId = 0;
			foreach (KeyValuePair<string, JsonNode> kv in rates) {
				pick -= Math.Max(0, Json.Int(kv.Value));
				if (pick < 0) {
					masterId = int.Parse(kv.Key);
					break;
				}
			}
			JsonObject prize = GivePrize(req, p, 1, masterId, 1);
			return Rules.WithPlayer(req, new JsonObject { ["prizes"] = new JsonArray { prize }, ["equip"] = Rules.EquipNum(req, p) }, before);
		}

		// ---- equipment ----

		// The client's APIEquipSort: pairs of (descending, ascending) by total, level, attack,
		// defence, rarity, cost, newness.
		static IEnumerable<JsonObject> Sorted(Request req, IEnumerable<JsonObject> list, int sort)
		{
			Func<JsonObject, int> key;
			switch (sort / 2) {
			case 1: key = e => Json.Int(e["level"]); break;
			case 2: key = e => Json.Int(e["attack"]); break;
			case 3: key = e => Json.Int(e["defence"]); break;
			case 4: key = e => Json.Int(Rules.EquipMaster(req, e)["rare"]); break;
			case 5: key = e => Json.Int(Rules.EquipMaster(req, e)["cost"]); break;
			case 6: key = e => Json.Int(e["id"]); break;
			default: key = Rules.Total; break;
			}
			return sort % 2 == 0 ? list.OrderByDescending(key).ThenByDescending(e => Json.Int(e["id"])) : list.OrderBy(key).ThenBy(e => Json.Int(e["id"]));
		}

		// The list arguments: filter_of (a position, 2..9; else all), excludes (ids), lvmax_filter (1
		// leaves out pieces at their level limit, 2 keeps only those), sort, then offset/limit.
		static JsonArray Listed(Request req, IEnumerable<JsonObject> pieces)
		{
			int position = Json.Int(req.Args["filter_of"]);
			if (position >= 2 && position <= Rules.POSITION_SUPER_ARTS) pieces = pieces.Where(e => Json.Int(Rules.EquipMaster(req, e)["position"]) == position);
			HashSet<int> excludes = new HashSet<int>(Rules.Ints(req.Args["excludes"]));
			pieces = pieces.Where(e => !excludes.Contains(Json.Int(e["id"])));
			int lvmax = Json.Int(req.Args["lvmax_filter"]);
			if (lvmax == 1) pieces = pieces.Where(e => Json.Int(e["level"]) < Json.Int(Rules.EquipMaster(req, e)["level_limit"]));
			if (lvmax == 2) pieces = pieces.Where(e => Json.Int(e["level"]) >= Json.Int(Rules.EquipMaster(req, e)["level_limit"]));
			return Rules.ToArray(Rules.Page(Sorted(req, pieces, Json.Int(req.Args["sort"])), req).Select(e => e.DeepClone()));
		}

		// The viewer's (or user_id's) equipment: equipList all the pieces worn, equipOthers the
		// pieces not worn, filtered, sorted and paged by the list arguments.
		static JsonObject EquipList(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			return new JsonObject {
				["equipList"] = Rules.EquippedList(p),
				["equipOthers"] = Listed(req, Rules.Equipment(p).Where(e => !Json.Bool(e["equipped"]))),
			};
		}

		// All of a player's equipment, worn or not, by the list arguments.
		static JsonObject EquipListAll(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			return new JsonObject { ["equipList"] = Listed(req, Rules.Equipment(p)) };
		}

		// The most pieces a position may have worn: five (the client's EQUIP_NUM_LIMIT), one super art.
		static int PositionLimit(int position)
		{
			return position == Rules.POSITION_SUPER_ARTS ? 1 : 5;
		}

		// equip_main is the whole set of pieces to wear; all others come off. 262 for a piece the
		// viewer doesn't own or more pieces of a position than it takes.
		static JsonObject EquipDo(Request req)
		{
			JsonObject p = req.Player;
			List<JsonObject> wear = new List<JsonObject>();
			foreach (int id in Rules.Ints(req.Args["equip_main"]).Distinct()) wear.Add(Rules.OwnEquipment(p, id));
			foreach (IGrouping<int, JsonObject> g in wear.GroupBy(e => Json.Int(Rules.EquipMaster(req, e)["position"]))) {
				if (g.Count() > PositionLimit(g.Key)) throw new ApiError(Status.ILLEGAL_ARGS, "too many pieces at position " + g.Key);
			}
			foreach (JsonObject e in Rules.Equipment(p)) e["equipped"] = wear.Contains(e);
			return Rules.WithPlayer(req, new JsonObject { ["equipList"] = Rules.EquippedList(p) }, null);
		}

		// For each position sent: takes off what is worn there and wears the piece with the highest
		// total values.
		static JsonObject EquipDoAuto(Request req)
		{
			JsonObject p = req.Player;
			foreach (int position in Rules.Ints(req.Args["position_list"]).Distinct()) {
				List<JsonObject> at = Rules.Equipment(p).Where(e => Json.Int(Rules.EquipMaster(req, e)["position"]) == position).ToList();
				foreach (JsonObject e in at) e["equipped"] = false;
				JsonObject best = at.OrderByDescending(Rules.Total).ThenBy(e => Json.Int(e["id"])).FirstOrDefault();
				if (best != null) best["equipped"] = true;
			}
			return Rules.WithPlayer(req, new JsonObject { ["equipList"] = Rules.EquippedList(p) }, null);
		}

		// ---- composition ----

		// A composition asked for: the base piece, the pieces fed to it (owned, not the base, not
		// worn), and whether it is an evolution (one piece of the same kind, both at their level
		// limit, and a next form in the evolution family).
		class Composition
		{
			public JsonObject Base;
			public List<JsonObject> Subs = new List<JsonObject>();
			public JsonObject EvolvesTo;
			public int Money;
		}

		static JsonObject NextForm(Request req, JsonObject master)
		{
			int family = Json.Int(master["evo_family"]);
			if (family == 0) return null;
			return req.Data.Master.Rows("EquipMaster").FirstOrDefault(m => Json.Int(m["evo_family"]) == family && Json.Int(m["evo_num"]) == Json.Int(master["evo_num"]) + 1);
		}

		static bool AtLimit(Request req, JsonObject e)
		{
			return Json.Int(e["level"]) >= Json.Int(Rules.EquipMaster(req, e)["level_limit"]);
		}

		static Composition ReadComposition(Request req)
		{
			JsonObject p = req.Player;
			Composition c = new Composition();
			c.Base = Rules.OwnEquipment(p, Json.Int(req.Args["equip_base"]));
			foreach (int id in Rules.Ints(req.Args["equip_sub"]).Distinct()) {
				JsonObject e = Rules.OwnEquipment(p, id);
				if (e == c.Base || Json.Bool(e["equipped"])) throw new ApiError(Status.ILLEGAL_ARGS, "equipment " + id + " can't be fed");
				c.Subs.Add(e);
			}
			if (c.Subs.Count == 0) throw new ApiError(Status.ILLEGAL_ARGS, "nothing to feed");
			JsonObject m = Rules.EquipMaster(req, c.Base);
			if (c.Subs.Count == 1 && Json.Int(c.Subs[0]["master_id"]) == Json.Int(c.Base["master_id"]) && AtLimit(req, c.Base) && AtLimit(req, c.Subs[0])) {
				c.EvolvesTo = NextForm(req, m);
			}
			c.Money = Json.Int(Rules.Settings(req, "composition")["cost_per_sub"]) * c.Subs.Count;
			return c;
		}

		// A piece's values at a level: the master's, grown by growth_percent of them a level.
		static void SetValues(Request req, JsonObject e, JsonObject master, int level)
		{
			int growth = Json.Int(Rules.Settings(req, "composition")["growth_percent"]);
			foreach (string k in new[] { "attack", "defence", "power", "speed", "luck" }) {
				int v = Json.Int(master[k]);
				e[k] = v + v * growth * (level - 1) / 100;
			}
		}

		// The base piece as the composition leaves it. Levelling: each piece fed gives exp_per_rare
		// times its rarity; the EquipLevelExp table gives the level, up to the master's level_limit.
		// Evolution: the next form at level 1.
		static JsonObject Composed(Request req, Composition c)
		{
			JsonObject e = (JsonObject)c.Base.DeepClone();
			if (c.EvolvesTo != null) {
				e["master_id"] = Json.Int(c.EvolvesTo["id"]);
				e["level"] = 1;
				e["exp"] = 0;
				SetValues(req, e, c.EvolvesTo, 1);
				return e;
			}
			JsonObject m = Rules.EquipMaster(req, c.Base);
			int perRare = Json.Int(Rules.Settings(req, "composition")["exp_per_rare"]);
			int exp = Json.Int(e["exp"]) + c.Subs.Sum(s => perRare * Math.Max(1, Json.Int(Rules.EquipMaster(req, s)["rare"])));
			int limit = Json.Int(m["level_limit"]);
			int level = Json.Int(e["level"]);
			int capExp = exp;
			foreach (JsonObject row in req.Data.Master.Rows("EquipLevelExp")) {
				int lv = Json.Int(row["level"]);
				if (lv > limit) continue;
				if (Json.Int(row["exp"]) <= exp) level = Math.Max(level, lv);
				if (lv == limit) capExp = Math.Min(exp, Json.Int(row["exp"]));
			}
			e["level"] = level;
			e["exp"] = level >= limit ? capExp : exp;
			SetValues(req, e, m, level);
			return e;
		}

		// What changes from the base to the result (APIRespEquipUpdate).
		static JsonObject EquipUpdate(JsonObject from, JsonObject to)
		{
			JsonObject u = new JsonObject { ["master_id"] = Json.Int(to["master_id"]) };
			foreach (string k in new[] { "level", "exp", "attack", "defence", "speed", "luck" }) {
				u[k] = Json.Int(to[k]);
				u[k + "_add"] = Json.Int(to[k]) - Json.Int(from[k]);
			}
			return u;
		}

		// The cost in gold and the change a composition would make.
		static JsonObject CompositionCheck(Request req)
		{
			Composition c = ReadComposition(req);
			return new JsonObject { ["money"] = c.Money, ["equipUpdate"] = EquipUpdate(c.Base, Composed(req, c)) };
		}

		// Feeds the pieces to the base: they are gone, the base levels up or evolves, the gold is
		// paid (514 when short).
		static JsonObject CompositionDo(Request req)
		{
			JsonObject p = req.Player;
			Composition c = ReadComposition(req);
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			Rules.PayGold(p, c.Money);
			JsonObject result = Composed(req, c);
			JsonObject update = EquipUpdate(c.Base, result);
			foreach (KeyValuePair<string, JsonNode> kv in result.ToList()) c.Base[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
			foreach (JsonObject s in c.Subs) Rules.Array(p, "equipment").Remove(s);
			return Rules.WithPlayer(req, new JsonObject {
				["equip"] = c.Base.DeepClone(), ["equipUpdate"] = update, ["success"] = true, ["equipnum"] = Rules.EquipNum(req, p),
			}, before);
		}

		// Pairs of pieces that can evolve (same kind, both at their level limit, a next form
		// exists), as one flat list, paged by pairs.
		static JsonObject EvoEquipSetList(Request req)
		{
			List<JsonObject[]> pairs = new List<JsonObject[]>();
			foreach (IGrouping<int, JsonObject> g in Rules.Equipment(req.Player).Where(e => AtLimit(req, e)).GroupBy(e => Json.Int(e["master_id"])).OrderBy(g => g.Key)) {
				if (NextForm(req, req.Data.Master.Row("EquipMaster", g.Key)) == null) continue;
				// The second of a pair is the one fed, so it must not be worn.
				List<JsonObject> worn = g.Where(e => Json.Bool(e["equipped"])).OrderBy(e => Json.Int(e["id"])).ToList();
				List<JsonObject> free = g.Where(e => !Json.Bool(e["equipped"])).OrderBy(e => Json.Int(e["id"])).ToList();
				foreach (JsonObject e in worn) {
					if (free.Count == 0) break;
					pairs.Add(new[] { e, free[0] });
					free.RemoveAt(0);
				}
				for (int i = 0; i + 1 < free.Count; i += 2) pairs.Add(new[] { free[i], free[i + 1] });
			}
			JsonArray list = new JsonArray();
			foreach (JsonObject[] pair in Rules.Page(pairs, req)) {
				list.Add(pair[0].DeepClone());
				list.Add(pair[1].DeepClone());
			}
			return new JsonObject { ["equipSetList"] = list };
		}
	}
}
