// Stands in for the game server's bookkeeping on a player: the AP/FP/DP gauges, levels, money,
// items, equipment, collections, and the player views the replies carry (own player, other
// players, playerUpdate, rank data).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
	static class Rules
	{
		// Fever effects (the client's UserData.FeverEffectType).
		public const int FEVER_ITEM_RATE_UP = 0;
		public const int FEVER_EXP_UP = 1;
		public const int FEVER_GOLD_UP = 2;
		public const int FEVER_AP_CONSUME_DOWN = 3;

		// Equipment positions (the client's EquipmentType).
		public const int POSITION_SUPER_ARTS = 9;

		// Present and trade goods (the client's APIPresentType).
		public const int PRIZE_GOLD = 1;
		public const int PRIZE_ITEM = 4;
		public const int PRIZE_EQUIP = 5;

		public static DateTime ParseTime(JsonNode n)
		{
			DateTime t;
			if (DateTime.TryParse(Json.Str(n), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out t)) return t;
			return new DateTime(2000, 1, 1);
		}

		public static JsonObject Settings(Request req, string name)
		{
			return (JsonObject)req.Data.Settings[name];
		}

		public static int Setting(Request req, string name)
		{
			return Json.Int(req.Data.Settings[name]);
		}

		public static JsonObject Player(Request req, int id)
		{
			JsonObject p;
			return req.Data.Players.TryGetValue(id, out p) ? p : null;
		}

		// The player of an id sent by the client, 516 when there is none.
		public static JsonObject OtherPlayer(Request req, int id)
		{
			JsonObject p = Player(req, id);
			if (p == null) throw new ApiError(Status.ILLEGAL_USERID, "no player " + id);
			return p;
		}

		// The user_id argument: 0 or missing means the viewer.
		public static JsonObject TargetPlayer(Request req, string key)
		{
			int id = Json.Int(req.Args[key]);
			return id <= 0 ? req.Player : OtherPlayer(req, id);
		}

		public static JsonArray Array(JsonObject o, string key)
		{
			return (JsonArray)o[key];
		}

		public static IEnumerable<JsonObject> Objects(JsonNode list)
		{
			return list == null ? Enumerable.Empty<JsonObject>() : ((JsonArray)list).Cast<JsonObject>();
		}

		public static IEnumerable<int> Ints(JsonNode list)
		{
			return list == null ? Enumerable.Empty<int>() : ((JsonArray)list).Select(n => Json.Int(n));
		}

		public static JsonArray ToArray(IEnumerable<JsonNode> nodes)
		{
			JsonArray a = new JsonArray();
			foreach (JsonNode n in nodes) a.Add(n);
			return a;
		}

		// offset/limit paging; a limit of 0 or less takes the rest.
		public static IEnumerable<T> Page<T>(IEnumerable<T> all, Request req)
		{
			int offset = Math.Max(0, Json.Int(req.Args["offset"]));
			int limit = Json.Int(req.Args["limit"]);
			IEnumerable<T> rest = all.Skip(offset);
			return limit > 0 ? rest.Take(limit) : rest;
		}

		// ---- gauges ----

		static readonly string[] GAUGES = { "m", "f", "d" };

		// Brings each gauge to now: the points recovered since its time are added (to its maximum),
		// and its time moves on by the periods counted, or to now when full. The client reads the
		// same (value, time) pair the same way.
		public static void Settle(Request req, JsonObject p)
		{
			foreach (string g in GAUGES) {
				int ap = Json.Int(p[g + "_ap"]);
				int max = Json.Int(p[g + "_ap_max"]);
				DateTime time = ParseTime(p[g + "_ap_time"]);
				int recover = Math.Max(1, Setting(req, g == "m" ? "ap_recover_seconds" : g + "p_recover_seconds"));
				if (ap >= max) {
					time = req.Now;
				} else {
					long periods = Math.Max(0, (long)((req.Now - time).TotalSeconds / recover));
					if (ap + periods >= max) {
						ap = max;
						time = req.Now;
					} else {
						ap += (int)periods;
						time = time.AddSeconds(periods * recover);
					}
				}
				p[g + "_ap"] = ap;
				p[g + "_ap_time"] = Json.Time(time);
			}
		}

		// Takes n points of a gauge ("m", "f" or "d"), refused with the status given.
		public static void Spend(JsonObject p, string gauge, int n, int status)
		{
			int ap = Json.Int(p[gauge + "_ap"]);
			if (ap < n) throw new ApiError(status, "not enough " + gauge + "_ap");
			p[gauge + "_ap"] = ap - n;
		}

		// Adds n points of a gauge, up to its maximum.
		public static void Recover(JsonObject p, string gauge, int n)
		{
			int ap = Json.Int(p[gauge + "_ap"]);
			int max = Json.Int(p[gauge + "_ap_max"]);
			p[gauge + "_ap"] = Math.Max(ap, Math.Min(max, ap + n));
		}

		// ---- fevers ----

		public static bool FeverOn(Request req, JsonObject p, int effect)
		{
			return Objects(p["fevers"]).Any(f => Json.Int(f["effect"]) == effect && ParseTime(f["etime"]) > req.Now);
		}

		public static void StartFever(Request req, JsonObject p, int effect)
		{
			JsonArray fevers = Array(p, "fevers");
			JsonObject f = Objects(fevers).FirstOrDefault(x => Json.Int(x["effect"]) == effect);
			if (f == null) {
				f = new JsonObject { ["effect"] = effect };
				fevers.Add(f);
			}
			f["etime"] = Json.Time(req.Now.AddSeconds(Setting(req, "fever_seconds")));
		}

		// ---- money, levels ----

		public static void AddGold(JsonObject p, int n)
		{
			p["gold"] = Json.Int(p["gold"]) + n;
		}

		public static void PayGold(JsonObject p, int n)
		{
			if (Json.Int(p["gold"]) < n) throw new ApiError(Status.NO_V_MONEY, "not enough gold");
			AddGold(p, -n);
		}

		// Adds exp and sets the level the LevelExp table gives for it.
		public static void AddExp(Request req, JsonObject p, int n)
		{
			int exp = Json.Int(p["exp"]) + n;
			p["exp"] = exp;
			int level = Json.Int(p["level"]);
			foreach (JsonObject row in req.Data.Master.Rows("LevelExp")) {
				if (Json.Int(row["exp"]) <= exp) level = Math.Max(level, Json.Int(row["level"]));
			}
			// A level up fills the three gauges and gives a status point a level (as the mission's
			// level-up log tells the player).
			if (level > Json.Int(p["level"])) {
				foreach (string g in GAUGES) Recover(p, g, Json.Int(p[g + "_ap_max"]));
				p["sp_point"] = Json.Int(p["sp_point"]) + level - Json.Int(p["level"]);
			}
			p["level"] = level;
		}

		// Adds ranking points (all time and this week) and sets the BpLevel row they reach.
		public static void AddBp(Request req, JsonObject p, int n)
		{
			int bp = Json.Int(p["bp"]) + n;
			p["bp"] = bp;
			p["bp_weekly"] = Json.Int(p["bp_weekly"]) + n;
			int level = 1;
			foreach (JsonObject row in req.Data.Master.Rows("BpLevel")) {
				if (Json.Int(row["bp"]) <= bp) level = Math.Max(level, Json.Int(row["bp_level"]));
			}
			p["bp_level"] = level;
		}

		// ---- items ----

		public static int ItemCount(JsonObject p, int masterId)
		{
			JsonObject i = Objects(p["items"]).FirstOrDefault(x => Json.Int(x["master_id"]) == masterId);
			return i == null ? 0 : Json.Int(i["num"]);
		}

		public static void AddItem(Request req, JsonObject p, int masterId, int n)
		{
			req.Data.Master.Row("ItemMaster", masterId);
			JsonArray items = Array(p, "items");
			JsonObject i = Objects(items).FirstOrDefault(x => Json.Int(x["master_id"]) == masterId);
			if (i == null) {
				i = new JsonObject { ["master_id"] = masterId, ["num"] = 0 };
				items.Add(i);
			}
			i["num"] = Json.Int(i["num"]) + n;
		}

		public static void TakeItem(JsonObject p, int masterId, int n)
		{
			JsonObject i = Objects(p["items"]).FirstOrDefault(x => Json.Int(x["master_id"]) == masterId);
			if (n <= 0 || i == null || Json.Int(i["num"]) < n) throw new ApiError(Status.NO_ITEM, "not enough of item " + masterId);
			i["num"] = Json.Int(i["num"]) - n;
			if (Json.Int(i["num"]) == 0) Array(p, "items").Remove(i);
		}

		public static JsonArray ItemList(JsonObject p)
		{
			return ToArray(Objects(p["items"]).Where(i => Json.Int(i["num"]) > 0)
				.OrderBy(i => Json.Int(i["master_id"]))
				.Select(i => (JsonNode)new JsonObject { ["master_id"] = Json.Int(i["master_id"]), ["num"] = Json.Int(i["num"]) }));
		}

		// ---- equipment ----

		public static IEnumerable<JsonObject> Equipment(JsonObject p)
		{
			return Objects(p["equipment"]);
		}

		public static JsonObject EquipMaster(Request req, JsonObject e)
		{
			return req.Data.Master.Row("EquipMaster", Json.Int(e["master_id"]));
		}

		// A piece the player owns, by id; 262 otherwise.
		public static JsonObject OwnEquipment(JsonObject p, int id)
		{
			JsonObject e = Equipment(p).FirstOrDefault(x => Json.Int(x["id"]) == id);
			if (e == null) throw new ApiError(Status.ILLEGAL_ARGS, "no equipment " + id);
			return e;
		}

		public static int EquipMax(Request req)
		{
			return Setting(req, "equip_max");
		}

		// Refused with 533 when n more pieces would pass the holding limit.
		public static void CheckEquipRoom(Request req, JsonObject p, int n)
		{
			if (Equipment(p).Count() + n > EquipMax(req)) throw new ApiError(Status.EQUIP_NUM_OVER, "too much equipment");
		}

		public static JsonObject AddEquipment(Request req, JsonObject p, int masterId)
		{
			req.Data.Master.Row("EquipMaster", masterId);
			JsonObject e = req.Data.NewEquipment(masterId, false);
			Array(p, "equipment").Add(e);
			return e;
		}

		public static JsonObject EquipNum(Request req, JsonObject p)
		{
			return new JsonObject { ["num"] = Equipment(p).Count(), ["num_max"] = EquipMax(req) };
		}

		public static JsonArray EquippedList(JsonObject p)
		{
			return ToArray(Equipment(p).Where(e => Json.Bool(e["equipped"])).Select(e => e.DeepClone()));
		}

		public static int Total(JsonObject e)
		{
			return Json.Int(e["attack"]) + Json.Int(e["defence"]) + Json.Int(e["power"]) + Json.Int(e["speed"]) + Json.Int(e["luck"]);
		}

		// ---- collections ----

		public static int CollectionCount(JsonObject p, int masterId)
		{
			JsonObject c = Objects(p["collections"]).FirstOrDefault(x => Json.Int(x["master_id"]) == masterId);
			return c == null ? 0 : Json.Int(c["num"]);
		}

		public static void AddCollection(JsonObject p, int masterId, int n)
		{
			JsonArray cols = Array(p, "collections");
			JsonObject c = Objects(cols).FirstOrDefault(x => Json.Int(x["master_id"]) == masterId);
			if (c == null) {
				c = new JsonObject { ["master_id"] = masterId, ["num"] = 0 };
				cols.Add(c);
			}
			c["num"] = Json.Int(c["num"]) + n;
			if (Json.Int(c["num"]) <= 0) cols.Remove(c);
		}

		// Every piece of the series held; a series with no pieces is never complete.
		public static bool SeriesComplete(Request req, JsonObject p, int seriesId)
		{
			List<JsonObject> pieces = req.Data.Master.Rows("CollectionMaster").Where(c => Json.Int(c["series_master_id"]) == seriesId).ToList();
			return pieces.Count > 0 && pieces.All(c => CollectionCount(p, Json.Int(c["id"])) > 0);
		}

		// Gives a collection piece; the series id when this piece completes its series, else 0.
		public static int GiveCollection(Request req, JsonObject p, int masterId)
		{
			int series = Json.Int(req.Data.Master.Row("CollectionMaster", masterId)["series_master_id"]);
			bool was = SeriesComplete(req, p, series);
			AddCollection(p, masterId, 1);
			return !was && SeriesComplete(req, p, series) ? series : 0;
		}

		// ---- views ----

		// The numbers a playerUpdate reports as value and change.
		static readonly string[] UPDATE_KEYS = { "level", "exp", "gold", "m_ap", "f_ap", "d_ap", "bp", "bp_level", "sp_point" };

		public static JsonObject Snapshot(JsonObject p)
		{
			JsonObject s = new JsonObject();
			foreach (string k in UPDATE_KEYS) s[k] = Json.Int(p[k]);
			return s;
		}

		// The playerUpdate of the replies (the keys UserData.UpdateDescription reads): each value,
		// its change since the snapshot, the gauge times and maximums, and the fevers.
		public static JsonObject PlayerUpdate(JsonObject p, JsonObject before)
		{
			JsonObject u = new JsonObject();
			foreach (string k in UPDATE_KEYS) {
				u[k] = Json.Int(p[k]);
				u[k + "_add"] = Json.Int(p[k]) - (before == null ? Json.Int(p[k]) : Json.Int(before[k]));
			}
			foreach (string g in GAUGES) {
				u[g + "_ap_time"] = p[g + "_ap_time"].DeepClone();
				u[g + "_ap_max"] = Json.Int(p[g + "_ap_max"]);
			}
			u["fevers"] = ToArray(Objects(p["fevers"]).Select(f => (JsonNode)new JsonObject { ["effect"] = Json.Int(f["effect"]), ["etime"] = f["etime"].DeepClone() }));
			return u;
		}

		// Adds the viewer's player and playerUpdate to a reply.
		public static JsonObject WithPlayer(Request req, JsonObject result, JsonObject before)
		{
			result["player"] = req.Data.PlayerJson(req.Player);
			result["playerUpdate"] = PlayerUpdate(req.Player, before);
			return result;
		}

		// Players ranked this week in one BpLevel, best first.
		public static List<JsonObject> Ranking(Request req, int bpLevel)
		{
			return req.Data.Players.Values.Where(x => Json.Int(x["bp_level"]) == bpLevel)
				.OrderByDescending(x => Json.Int(x["bp_weekly"])).ThenBy(x => Json.Int(x["id"])).ToList();
		}

		public static int Rank(Request req, JsonObject p)
		{
			return Ranking(req, Json.Int(p["bp_level"])).IndexOf(p) + 1;
		}

		public static JsonObject RankData(Request req, JsonObject p)
		{
			return new JsonObject { ["rank"] = Rank(req, p), ["bp_level"] = Json.Int(p["bp_level"]), ["bp_weekly"] = Json.Int(p["bp_weekly"]) };
		}

		public static string Today(Request req)
		{
			return req.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		// Another player as the lists show them (APIRespPlayerObject): no gauge times, the rank
		// data, and whether the viewer has sent them a greeting today.
		public static JsonObject PlayerView(Request req, JsonObject p)
		{
			JsonObject o = new JsonObject();
			foreach (string k in new[] { "id", "name", "exp", "gold", "level", "attack", "defence", "speed", "luck", "bp", "job",
				"avatar", "m_ap", "f_ap", "d_ap", "m_ap_max", "f_ap_max", "d_ap_max", "bp_level" }) {
				o[k] = p[k] == null ? null : p[k].DeepClone();
			}
			req.Data.SetImageUrl(o);
			JsonObject given = req.Player == null ? null : (JsonObject)req.Player["gots_given"];
			o["today_gots"] = given != null && Json.Str(given[Json.Int(p["id"]).ToString()]) == Today(req);
			o["rankdata"] = RankData(req, p);
			return o;
		}

		public static bool AreFriends(JsonObject a, JsonObject b)
		{
			return Ints(a["friends"]).Contains(Json.Int(b["id"]));
		}

		public static bool Requested(JsonObject from, JsonObject to)
		{
			return Ints(from["friend_requests"]).Contains(Json.Int(to["id"]));
		}

		public static void AddLog(Request req, JsonObject p, int type, string text, JsonObject other)
		{
			JsonArray logs = Array(p, "game_logs");
			logs.Insert(0, new JsonObject { ["type"] = type, ["txt"] = text, ["player_id"] = other == null ? 0 : Json.Int(other["id"]), ["c_time"] = Json.Time(req.Now) });
		}
	}
}
