// Stands in for the game server's storage: the master data it ships, the players, the sessions, and the
// request/response envelope of the JSON API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
	// STATUS values the client knows (SyretixApiResponse.Status).
	static class Status
	{
		public const int OK = 0;
		public const int INVALID_SESSION = 261;
		public const int ILLEGAL_ARGS = 262;
		public const int OAUTH_ERROR = 263;
		public const int NOT_REGISTERED = 512;
		public const int NO_MASTER_DATA = 513;
		public const int NO_V_MONEY = 514;
		public const int ILLEGAL_USERID = 516;
		public const int NOT_FRIEND = 517;
		public const int ALREADY_FRIEND = 518;
		public const int TUTORIAL_FINISHED = 519;
		public const int ALREADY_RECEIVED = 527;
		public const int NO_AP = 529;
		public const int FRIEND_FAILED = 530;
		public const int NO_ITEM = 531;
		public const int PAYMENT_FAILED = 532;
		public const int EQUIP_NUM_OVER = 533;
		public const int TRADE_NUM_OVER = 534;
		public const int NO_FP = 536;
		public const int CAN_NOT_SEND = 537;
		public const int NO_BOSS_BATTLE = 544;
		public const int FRIEND_BATTLE = 549;
		public const int UNKNOWN = 4095;
	}

	// Thrown by a handler to answer with a STATUS other than 0.
	class ApiError : Exception
	{
		public readonly int Status;
		public ApiError(int status, string message) : base(message)
		{
			Status = status;
		}
	}

	// One API call as a handler sees it.
	class Request
	{
		public string Op;
		public JsonObject Args;
		public int ViewerId;
		public JsonObject Player;	// null for a viewer not registered yet
		public ServerData Data;
		public DateTime Now;
		public int Status;		// a handler may answer a non-zero STATUS with a result
		public string Message = "";
	}

	class ServerData
	{
		public readonly string BaseUrl;
		public readonly Master Master;
		public readonly byte[] MasterZip;
		public readonly JsonObject Settings;
		public readonly JsonObject NewPlayer;
		public readonly Dictionary<int, JsonObject> Players = new Dictionary<int, JsonObject>();
		readonly Dictionary<int, string> sessions = new Dictionary<int, string>();
		readonly object gate = new object();
		public readonly Random Random = new Random();
		int nextEquipId = 1;
		int nextId = 1;

		// Open trades and done ones, both sides' view built from these.
		public readonly List<JsonObject> Trades = new List<JsonObject>();
		public readonly List<JsonObject> TradeLog = new List<JsonObject>();
		// Issued payment transactions by id, and PvP fights by session id.
		public readonly Dictionary<string, JsonObject> Transactions = new Dictionary<string, JsonObject>();
		public readonly Dictionary<string, JsonObject> PvpSessions = new Dictionary<string, JsonObject>();
		// Viewers that have done the OAuth request_token GET.
		readonly HashSet<int> authorized = new HashSet<int>();
		// Avatar PNGs set with avatarImageSet, by player id.
		readonly Dictionary<int, byte[]> avatarImages = new Dictionary<int, byte[]>();

		public ServerData(string dir, string baseUrl)
		{
			BaseUrl = baseUrl;
			JsonObject master = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "master.json")));
			Master = new Master((JsonObject)master["master_datas"]);
			MasterZip = Zip("data.json", master.ToJsonString());
			JsonObject file = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "players.json")));
			Settings = (JsonObject)file["settings"];
			NewPlayer = (JsonObject)file["new_player"];
			foreach (JsonNode n in (JsonArray)file["players"]) {
				foreach (JsonNode e in (JsonArray)n["equipment"]) nextEquipId = Math.Max(nextEquipId, Json.Int(e["id"]) + 1);
			}
			DateTime now = DateTime.UtcNow;
			foreach (JsonNode n in (JsonArray)file["players"]) {
				JsonObject p = (JsonObject)n.DeepClone();
				foreach (string k in new[] { "m_ap_time", "f_ap_time", "d_ap_time" }) {
					if (p[k] == null) p[k] = Json.Time(now);
				}
				foreach (JsonNode e in (JsonArray)p["equipment"]) FillEquipment((JsonObject)e);
				FillPlayer(p, now);
				Players[Json.Int(p["id"])] = p;
			}
			foreach (JsonNode n in (JsonArray)(file["trades"] ?? new JsonArray())) {
				JsonObject t = (JsonObject)n.DeepClone();
				t["id"] = NextId();
				t["c_time"] = Json.Time(now);
				Trades.Add(t);
			}
		}

		// A number for presents, trades, logs and transactions, unique in this server's life.
		public int NextId()
		{
			return nextId++;
		}

		// The lists and counters a player keeps, filled where the data file or userRegist left them
		// out; collections and titles written as plain ids become {master_id, ...} entries.
		public void FillPlayer(JsonObject p, DateTime now)
		{
			foreach (string k in new[] { "items", "equipment", "areas", "missions", "friends", "friend_requests", "titles",
				"collections", "presents", "wants", "gots", "game_logs", "invited", "fevers" }) {
				if (p[k] == null) p[k] = new JsonArray();
			}
			foreach (string k in new[] { "gatya_pt", "bp_weekly", "lb_days", "title_id", "tutorial_state" }) {
				if (p[k] == null) p[k] = 0;
			}
			if (p["battle"] == null) p["battle"] = new JsonObject { ["attack_win"] = 0, ["attack_lose"] = 0, ["defence_win"] = 0, ["defence_lose"] = 0 };
			if (p["gots_given"] == null) p["gots_given"] = new JsonObject();
			if (p["mission_next"] == null) p["mission_next"] = new JsonObject();
			if (p["bonus_time"] == null) p["bonus_time"] = "2000-01-01 00:00:00";
			JsonArray cols = new JsonArray();
			foreach (JsonNode c in (JsonArray)p["collections"]) {
				cols.Add(c is JsonObject ? c.DeepClone() : new JsonObject { ["master_id"] = Json.Int(c), ["num"] = 1 });
			}
			p["collections"] = cols;
			JsonArray titles = new JsonArray();
			foreach (JsonNode t in (JsonArray)p["titles"]) {
				titles.Add(t is JsonObject ? t.DeepClone() : new JsonObject { ["master_id"] = Json.Int(t), ["got_time"] = Json.Time(now) });
			}
			p["titles"] = titles;
			foreach (string k in new[] { "gots", "game_logs" }) {
				foreach (JsonNode n in (JsonArray)p[k]) {
					if (n["c_time"] == null) n["c_time"] = Json.Time(now);
				}
			}
			foreach (JsonNode n in (JsonArray)p["presents"]) {
				JsonObject pr = (JsonObject)n;
				pr["id"] = NextId();
				if (pr["c_time"] == null) pr["c_time"] = Json.Time(now);
			}
		}

		public void Authorize(int viewerId)
		{
			lock (gate) {
				authorized.Add(viewerId);
			}
		}

		// A transaction of the viewer's that the payment platform confirmed paid.
		public void Paid(int viewerId, string tx)
		{
			lock (gate) {
				JsonObject t;
				if (tx != null && Transactions.TryGetValue(tx, out t) && Json.Int(t["viewer"]) == viewerId) t["paid"] = true;
			}
		}

		public bool IsAuthorized(int viewerId)
		{
			return authorized.Contains(viewerId);
		}

		public void SetAvatarImage(int playerId, byte[] png)
		{
			avatarImages[playerId] = png;
		}

		// A blank picture (1x1, transparent) for a registered player who has sent none.
		static readonly byte[] BlankAvatar = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

		// The PNG of a player's avatar, the blank one when the player has sent none, or null for no
		// such player.
		public byte[] AvatarImage(int playerId)
		{
			lock (gate) {
				byte[] b;
				return avatarImages.TryGetValue(playerId, out b) ? b : Players.ContainsKey(playerId) ? BlankAvatar : null;
			}
		}

		// The zip the client reads with ZipInputStream: one entry, its sizes in the local header
		// (the stream is seekable), the text plain ASCII (the encoder escapes anything else).
		static byte[] Zip(string name, string text)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true)) {
				ZipArchiveEntry entry = zip.CreateEntry(name, CompressionLevel.Optimal);
				using (Stream s = entry.Open()) {
					byte[] b = Encoding.ASCII.GetBytes(text);
					s.Write(b, 0, b.Length);
				}
			}
			return ms.ToArray();
		}

		public string Session(int viewerId)
		{
			string s;
			if (!sessions.TryGetValue(viewerId, out s)) {
				s = viewerId + "-" + Random.Next().ToString("x8");
				sessions[viewerId] = s;
			}
			return s;
		}

		public string NewToken(string viewerId)
		{
			lock (gate) {
				return "token-" + viewerId + "-" + Random.Next().ToString("x8");
			}
		}

		/// <summary>
		/// One POST to /nmh/api/OP/: the raw body in, the reply text out.
		/// </summary>
		public string Call(string op, string body)
		{
			JsonObject args = null;
			try {
				args = JsonNode.Parse(body) as JsonObject;
			} catch (Exception) {
			}
			if (args == null) return Reply(Status.ILLEGAL_ARGS, new JsonObject(), "the body is not a JSON object");
			Func<Request, JsonObject> handler;
			if (!Operations.Table.TryGetValue(op, out handler)) return Reply(Status.UNKNOWN, new JsonObject(), "unknown operation: " + op);
			int viewerId = Json.Int(args["opensocial_viewer_id"]);
			if (viewerId <= 0) return Reply(Status.ILLEGAL_ARGS, new JsonObject(), "no opensocial_viewer_id");
			lock (gate) {
				string session;
				if (op != "gameInit" && (!sessions.TryGetValue(viewerId, out session) || session != Json.Str(args["session_id"]))) {
					return Reply(Status.INVALID_SESSION, new JsonObject(), "invalid session");
				}
				JsonObject player;
				Players.TryGetValue(viewerId, out player);
				if (player == null && !Operations.OpenToNewViewers.Contains(op)) {
					return Reply(Status.NOT_REGISTERED, new JsonObject(), "not registered");
				}
				Request req = new Request { Op = op, Args = args, ViewerId = viewerId, Player = player, Data = this, Now = DateTime.UtcNow };
				try {
					JsonObject result = handler(req);
					return Reply(req.Status, result ?? new JsonObject(), req.Message);
				} catch (ApiError e) {
					return Reply(e.Status, new JsonObject(), e.Message);
				} catch (Exception e) {
					return Reply(Status.UNKNOWN, new JsonObject(), op + ": " + e.Message);
				}
			}
		}

		static string Reply(int status, JsonObject result, string message)
		{
			JsonObject o = new JsonObject { ["STATUS"] = status, ["result"] = result, ["error_message"] = message ?? "" };
			return o.ToJsonString();
		}

		// A new piece of equipment of a master row, with the row's values.
		public JsonObject NewEquipment(int masterId, bool equipped)
		{
			JsonObject e = new JsonObject { ["id"] = nextEquipId++, ["master_id"] = masterId, ["level"] = 1, ["exp"] = 0, ["equipped"] = equipped };
			FillEquipment(e);
			return e;
		}

		// Values an equipment entry leaves out come from its master row.
		void FillEquipment(JsonObject e)
		{
			JsonObject m = Master.Row("EquipMaster", Json.Int(e["master_id"]));
			// Grown by the composition's growth_percent of the master's values a level.
			int growth = Json.Int(Settings["composition"]["growth_percent"]);
			int level = Math.Max(1, Json.Int(e["level"]));
			foreach (string k in new[] { "attack", "defence", "power", "speed", "luck" }) {
				int v = Json.Int(m[k]);
				if (e[k] == null) e[k] = v + v * growth * (level - 1) / 100;
			}
			foreach (string k in new[] { "level", "exp" }) {
				if (e[k] == null) e[k] = 0;
			}
			if (e["equipped"] == null) e["equipped"] = false;
		}

		// The player object of the replies (the keys UserData.PlayerDescription reads).
		public JsonObject PlayerJson(JsonObject p)
		{
			JsonObject o = new JsonObject();
			foreach (string k in new[] { "id", "name", "avatar", "job", "level", "exp", "gold", "bp", "bp_level", "sp_point",
				"attack", "defence", "speed", "luck", "m_ap", "m_ap_time", "m_ap_max", "f_ap", "f_ap_time", "f_ap_max",
				"d_ap", "d_ap_time", "d_ap_max" }) {
				o[k] = p[k] == null ? null : p[k].DeepClone();
			}
			SetImageUrl(o);
			return o;
		}

		// Every avatar carries the address of its picture (blank until avatarImageSet sent one).
		public void SetImageUrl(JsonObject player)
		{
			JsonObject avatar = player["avatar"] as JsonObject;
			if (avatar != null) avatar["imageUrl"] = BaseUrl + GameServer.AVATAR_PATH + Json.Int(player["id"]) + ".png";
		}
	}

	// The master tables, by primary key (id, or level/day/bp_level for the tables keyed so).
	class Master
	{
		readonly Dictionary<string, Dictionary<int, JsonObject>> tables = new Dictionary<string, Dictionary<int, JsonObject>>();

		public Master(JsonObject datas)
		{
			foreach (KeyValuePair<string, JsonNode> t in datas) {
				Dictionary<int, JsonObject> rows = new Dictionary<int, JsonObject>();
				foreach (JsonNode r in (JsonArray)t.Value) {
					JsonObject row = (JsonObject)r;
					rows[Json.Int(row["id"] ?? row["level"] ?? row["day"] ?? row["bp_level"])] = row;
				}
				tables[t.Key] = rows;
			}
		}

		public JsonObject Row(string table, int key)
		{
			JsonObject row;
			if (!tables[table].TryGetValue(key, out row)) throw new ApiError(Status.ILLEGAL_ARGS, "no " + table + " " + key);
			return row;
		}

		public bool Has(string table, int key)
		{
			return tables[table].ContainsKey(key);
		}

		public IEnumerable<JsonObject> Rows(string table)
		{
			return tables[table].Values.OrderBy(r => Json.Int(r["id"] ?? r["level"] ?? r["day"] ?? r["bp_level"]));
		}
	}

	static class Json
	{
		public static int Int(JsonNode n)
		{
			if (n == null) return 0;
			JsonValue v = n.AsValue();
			int i;
			if (v.TryGetValue(out i)) return i;
			string s;
			if (v.TryGetValue(out s) && int.TryParse(s, out i)) return i;
			double d;
			return v.TryGetValue(out d) ? (int)d : 0;
		}

		public static string Str(JsonNode n)
		{
			if (n == null) return null;
			string s;
			return n.AsValue().TryGetValue(out s) ? s : n.ToJsonString();
		}

		public static bool Bool(JsonNode n)
		{
			bool b;
			return n != null && n.AsValue().TryGetValue(out b) && b;
		}

		// The time form the client parses with DateTime.Parse (UTC, as "now" is).
		public static string Time(DateTime t)
		{
			return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
