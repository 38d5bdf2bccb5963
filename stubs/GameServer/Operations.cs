// Stands in for the game server's operations: one handler per POST /nmh/api/<op>/, each answering the
// result keys the client reads for that operation. This file: the table, start-up, the home screen,
// the tutorial and the profile; the other Operations*.cs files hold the rest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
	static partial class Operations
	{
		public static readonly Dictionary<string, Func<Request, JsonObject>> Table = new Dictionary<string, Func<Request, JsonObject>> {
			["gameInit"] = GameInit,
			["userRegist"] = UserRegist,
			["worldListGet"] = WorldListGet,
			["areaListGet"] = AreaListGet,
			// home, tutorial, profile (this file)
			["tutorial"] = Tutorial,
			["tutorialEnd"] = TutorialEnd,
			["avatarImageSet"] = AvatarImageSet,
			["loginBonus"] = LoginBonus,
			["notificationGet"] = NotificationGet,
			["assignStatus"] = AssignStatus,
			["profileGet"] = ProfileGet,
			["profileCommentSet"] = ProfileCommentSet,
			["logListGet"] = LogListGet,
			["wantsSet"] = WantsSet,
			["collectionListGet"] = CollectionListGet,
			["titleListGet"] = TitleListGet,
			["titleSet"] = TitleSet,
			// missions, boss, items, PvP (OperationsPlay.cs)
			["missionListGet"] = MissionListGet,
			["missionDo"] = MissionDo,
			["bossGet"] = BossGet,
			["bossResult"] = BossResult,
			["itemListGet"] = ItemListGet,
			["itemUse"] = ItemUse,
			["battleListGet"] = BattleListGet,
			["pvpPre"] = PvpPre,
			["pvpStart"] = PvpStart,
			["pvpEnd"] = PvpEnd,
			["gameLogListGet"] = GameLogListGet,
			// shop, payment, gacha, equipment, composition (OperationsShop.cs)
			["shopEnter"] = ShopEnter,
			["shopSell"] = ShopSell,
			["paymentStart"] = PaymentStart,
			["paymentResult"] = PaymentResult,
			["gatyaDo"] = GatyaDo,
			["equipList"] = EquipList,
			["equipListAll"] = EquipListAll,
			["equipDo"] = EquipDo,
			["equipDoAuto"] = EquipDoAuto,
			["compositionCheck"] = CompositionCheck,
			["compositionDo"] = CompositionDo,
			["evoEquipSetList"] = EvoEquipSetList,
			// friends, presents, trades, greetings, ranking (OperationsSocial.cs)
			["friendListGet"] = FriendListGet,
			["friendSearch"] = FriendSearch,
			["friendRequestGet"] = FriendRequestGet,
			["friendReceiveGet"] = FriendReceiveGet,
			["friendRequestSend"] = FriendRequestSend,
			["friendReceiveResult"] = FriendReceiveResult,
			["friendDelete"] = FriendDelete,
			["friendRequestDelete"] = FriendRequestDelete,
			["inviteSet"] = InviteSet,
			["presentListGet"] = PresentListGet,
			["presentReceive"] = PresentReceive,
			["presentSend"] = PresentSend,
			["tradeEnter"] = TradeEnter,
			["tradeRequest"] = TradeRequest,
			["tradeAccept"] = TradeAccept,
			["tradeCancel"] = TradeCancel,
			["tradeLogGet"] = TradeLogGet,
			["gotsDo"] = GotsDo,
			["gotsListGet"] = GotsListGet,
			["rankListGet"] = RankListGet,
			["rankVicinityGet"] = RankVicinityGet,
		};

		// Operations a viewer may call before userRegist; any other answers 512.
		public static readonly HashSet<string> OpenToNewViewers = new HashSet<string> { "gameInit", "userRegist" };

		// Every key LoginContext.updateFromGameInitResponse reads. A viewer not registered gets 512 and
		// the same keys less the player.
		static JsonObject GameInit(Request req)
		{
			ServerData d = req.Data;
			JsonObject r = new JsonObject {
				["master_zip_url"] = d.BaseUrl + GameServer.MASTER_ZIP_PATH,
				["session_id"] = d.Session(req.ViewerId),
				["client_version"] = Json.Int(d.Settings["client_version"]),
				["binfile_url_root"] = d.BaseUrl + GameServer.BINFILE_PATH,
				["cbv"] = Json.Str(req.Args["cbv"]) ?? "",
				["tutorial_finished"] = req.Player != null && Json.Bool(req.Player["tutorial_finished"]),
				["now"] = Json.Time(req.Now),
				["ap_recover_seconds"] = Json.Int(d.Settings["ap_recover_seconds"]),
				["fp_recover_seconds"] = Json.Int(d.Settings["fp_recover_seconds"]),
				["dp_recover_seconds"] = Json.Int(d.Settings["dp_recover_seconds"]),
				["fever_ap_consume_down_rate"] = d.Settings["fever_ap_consume_down_rate"].DeepClone(),
				["bundle_version"] = Json.Int(d.Settings["bundle_version"]),
				["bundle_url_root_ios"] = d.BaseUrl + GameServer.BUNDLE_PATH + "ios/",
				["bundle_url_root_android"] = d.BaseUrl + GameServer.BUNDLE_PATH + "android/",
			};
			if (req.Player == null) {
				req.Status = Status.NOT_REGISTERED;
				req.Message = "not registered";
			} else {
				r["player"] = d.PlayerJson(req.Player);
			}
			return r;
		}

		// Makes the viewer's player from new_player of the data file, with the name and avatar sent:
		// the weapon of the avatar's job and the starting armour, equipped; the tutorial not finished.
		static JsonObject UserRegist(Request req)
		{
			ServerData d = req.Data;
			if (req.Player != null) throw new ApiError(Status.ILLEGAL_ARGS, "already registered");
			string name = Json.Str(req.Args["name"]);
			JsonObject avatar = req.Args["avatar"] as JsonObject;
			if (string.IsNullOrEmpty(name) || avatar == null) throw new ApiError(Status.ILLEGAL_ARGS, "name and avatar are needed");
			int job = Json.Int(avatar["job"]);
			JsonArray weapons = (JsonArray)d.NewPlayer["weapon_by_job"];
			if (job < 0 || job >= weapons.Count) throw new ApiError(Status.ILLEGAL_ARGS, "no such job: " + job);
			avatar = (JsonObject)avatar.DeepClone();
			if (string.IsNullOrEmpty(Json.Str(avatar["id"]))) avatar["id"] = req.ViewerId.ToString();

			JsonObject p = new JsonObject { ["id"] = req.ViewerId, ["name"] = name, ["avatar"] = avatar, ["job"] = job };
			foreach (string k in new[] { "level", "exp", "gold", "gatya_pt", "bp", "bp_level", "sp_point", "attack", "defence",
				"speed", "luck", "m_ap", "m_ap_max", "f_ap", "f_ap_max", "d_ap", "d_ap_max" }) {
				p[k] = d.NewPlayer[k].DeepClone();
			}
			foreach (string k in new[] { "m_ap_time", "f_ap_time", "d_ap_time" }) p[k] = Json.Time(req.Now);
			p["tutorial_state"] = 0;
			p["tutorial_finished"] = false;
			p["items"] = d.NewPlayer["items"].DeepClone();
			JsonArray equipment = new JsonArray();
			equipment.Add(d.NewEquipment(Json.Int(weapons[job]), true));
			foreach (JsonNode m in (JsonArray)d.NewPlayer["equipment"]) equipment.Add(d.NewEquipment(Json.Int(m), true));
			p["equipment"] = equipment;
			p["areas"] = d.NewPlayer["areas"].DeepClone();
			d.FillPlayer(p, req.Now);
			d.Players[req.ViewerId] = p;
			return new JsonObject { ["player"] = d.PlayerJson(p) };
		}

		// The worlds the player has reached (those of its areas), in world number order.
		static JsonObject WorldListGet(Request req)
		{
			Master m = req.Data.Master;
			JsonArray worlds = new JsonArray();
			foreach (int id in ((JsonArray)req.Player["areas"])
				.Select(a => Json.Int(m.Row("AreaMaster", Json.Int(a["id"]))["world_master_id"]))
				.Distinct()
				.OrderBy(w => Json.Int(m.Row("WorldMaster", w)["number"]))) {
				worlds.Add(new JsonObject { ["id"] = id });
			}
			return new JsonObject { ["num_worlds"] = worlds.Count, ["worlds"] = worlds };
		}

		// The areas the player has reached in the world asked for, in area number order: the round it
		// is at and whether that round's boss is open.
		static JsonObject AreaListGet(Request req)
		{
			Master m = req.Data.Master;
			int world = Json.Int(req.Args["world"]);
			if (!m.Has("WorldMaster", world)) throw new ApiError(Status.ILLEGAL_ARGS, "no world " + world);
			JsonArray areas = new JsonArray();
			foreach (JsonNode a in ((JsonArray)req.Player["areas"])
				.Where(a => Json.Int(m.Row("AreaMaster", Json.Int(a["id"]))["world_master_id"]) == world)
				.OrderBy(a => Json.Int(m.Row("AreaMaster", Json.Int(a["id"]))["number"]))) {
				areas.Add(new JsonObject { ["id"] = Json.Int(a["id"]), ["round_number"] = Json.Int(a["round_number"]), ["is_boss"] = Json.Bool(a["is_boss"]) });
			}
			return new JsonObject { ["num_areas"] = areas.Count, ["areas"] = areas };
		}

		// Records how far the tutorial has gone (100 after the character is made, 200..500 after
		// each tutorial part); refused once the tutorial is finished.
		static JsonObject Tutorial(Request req)
		{
			if (Json.Bool(req.Player["tutorial_finished"])) throw new ApiError(Status.TUTORIAL_FINISHED, "tutorial finished");
			Rules.Settle(req, req.Player);
			req.Player["tutorial_state"] = Json.Int(req.Args["tutorial_state"]);
			return Rules.WithPlayer(req, new JsonObject { ["tutorial_state"] = Json.Int(req.Player["tutorial_state"]) }, null);
		}

		// Ends the tutorial and gives the prizes the data file lists for it (items and equipment).
		static JsonObject TutorialEnd(Request req)
		{
			JsonObject p = req.Player;
			if (Json.Bool(p["tutorial_finished"])) throw new ApiError(Status.TUTORIAL_FINISHED, "tutorial finished");
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			JsonArray prizes = new JsonArray();
			foreach (JsonObject prize in Rules.Objects(req.Data.Settings["tutorial_end_prizes"])) {
				prizes.Add(GivePrize(req, p, Json.Int(prize["type"]), Json.Int(prize["master_id"]), Math.Max(1, Json.Int(prize["num"]))));
			}
			p["tutorial_finished"] = true;
			return Rules.WithPlayer(req, new JsonObject { ["prizes"] = prizes }, before);
		}

		// Gives an item (type 0, n of them) or a piece of equipment (type 1); the prize entry the
		// client reads (APIRespPrizeItem).
		static JsonObject GivePrize(Request req, JsonObject p, int type, int masterId, int n)
		{
			if (type == 1) {
				JsonObject e = Rules.AddEquipment(req, p, masterId);
				return new JsonObject { ["type"] = 1, ["item_id"] = Json.Int(e["id"]), ["master_id"] = masterId, ["level"] = Json.Int(e["level"]) };
			}
			Rules.AddItem(req, p, masterId, n);
			return new JsonObject { ["type"] = 0, ["item_id"] = masterId, ["master_id"] = masterId, ["level"] = 0 };
		}

		// Keeps the PNG sent (base64) as the viewer's avatar picture, served at the imageUrl every
		// avatar carries.
		static JsonObject AvatarImageSet(Request req)
		{
			byte[] png;
			try {
				png = Convert.FromBase64String(Json.Str(req.Args["avatar_image"]) ?? "");
			} catch (FormatException) {
				throw new ApiError(Status.ILLEGAL_ARGS, "avatar_image is not base64");
			}
			if (png.Length == 0) throw new ApiError(Status.ILLEGAL_ARGS, "no avatar_image");
			int id = Json.Int(req.Player["id"]);
			req.Data.SetAvatarImage(id, png);
			return Rules.WithPlayer(req, new JsonObject(), null);
		}

		// Once a day (a day after the last one): the next day of the LoginBonusMaster rows, counted
		// on while the player comes back within two days, from day 1 otherwise; its gold, gacha
		// points and item. Asked again within the day, it answers the last bonus with a send_time
		// before this login, which the client doesn't show again.
		static JsonObject LoginBonus(Request req)
		{
			JsonObject p = req.Player;
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			DateTime last = Rules.ParseTime(p["bonus_time"]);
			DateTime sent = last;
			if (req.Now - last >= TimeSpan.FromDays(1)) {
				int days = req.Data.Master.Rows("LoginBonusMaster").Count();
				int day = req.Now - last < TimeSpan.FromDays(2) ? Json.Int(p["lb_days"]) % days + 1 : 1;
				JsonObject row = req.Data.Master.Row("LoginBonusMaster", day);
				Rules.AddGold(p, Json.Int(row["gold"]));
				p["gatya_pt"] = Json.Int(p["gatya_pt"]) + Json.Int(row["gatya_pt"]);
				if (Json.Int(row["item_master_id"]) > 0 && Json.Int(row["item_num"]) > 0) {
					Rules.AddItem(req, p, Json.Int(row["item_master_id"]), Json.Int(row["item_num"]));
				}
				p["lb_days"] = day;
				p["bonus_time"] = Json.Time(req.Now);
				sent = req.Now;
			}
			JsonObject r = new JsonObject {
				["lb_days"] = Math.Max(1, Json.Int(p["lb_days"])),
				["bonus_time"] = p["bonus_time"].DeepClone(),
				["send_time"] = Json.Time(sent),
			};
			return Rules.WithPlayer(req, r, before);
		}

		// Counts of what waits for the viewer (friend requests, presents, trades offered to them)
		// and the viewer's weekly rank.
		static JsonObject NotificationGet(Request req)
		{
			JsonObject p = req.Player;
			int id = Json.Int(p["id"]);
			return new JsonObject {
				["new_f_req"] = req.Data.Players.Values.Count(x => Rules.Requested(x, p)),
				["new_present"] = Rules.Array(p, "presents").Count,
				["new_t_req"] = req.Data.Trades.Count(t => Json.Int(t["to_id"]) == id),
				["rank"] = Rules.Rank(req, p),
				["rankdata"] = Rules.RankData(req, p),
			};
		}

		// Spends status points: each point sent raises the AP, FP or DP maximum, speed or luck by
		// one; refused when the points sent are more than the player has.
		static JsonObject AssignStatus(Request req)
		{
			JsonObject p = req.Player;
			string[] args = { "ap_max", "fp_max", "dp_max", "spd", "luck" };
			string[] stats = { "m_ap_max", "f_ap_max", "d_ap_max", "speed", "luck" };
			int[] n = args.Select(a => Json.Int(req.Args[a])).ToArray();
			if (n.Any(x => x < 0) || n.Sum() > Json.Int(p["sp_point"])) throw new ApiError(Status.ILLEGAL_ARGS, "not enough status points");
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			for (int i = 0; i < args.Length; i++) p[stats[i]] = Json.Int(p[stats[i]]) + n[i];
			p["sp_point"] = Json.Int(p["sp_point"]) - n.Sum();
			return Rules.WithPlayer(req, new JsonObject(), before);
		}

		// Another player's (or the viewer's) profile: the player, the equipment worn, whether a
		// friend, the rank data.
		static JsonObject ProfileGet(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "player_id");
			return new JsonObject {
				["player"] = Rules.PlayerView(req, p),
				["equipList"] = Rules.EquippedList(p),
				["is_friend"] = p != req.Player && Rules.AreFriends(req.Player, p),
				["rankdata"] = Rules.RankData(req, p),
			};
		}

		// Keeps the id of the platform text holding the viewer's profile comment.
		static JsonObject ProfileCommentSet(Request req)
		{
			string id = Json.Str(req.Args["textdata_id"]);
			if (string.IsNullOrEmpty(id)) throw new ApiError(Status.ILLEGAL_ARGS, "no textdata_id");
			req.Player["comment_id"] = id;
			int n;
			JsonNode echo = int.TryParse(id, out n) ? (JsonNode)n : id;
			return new JsonObject { ["textdata_id"] = echo };
		}

		// A player's record for the profile and shop screens: title, comment, wishes, equipment
		// count, fight counts, the super art worn, gacha points, rank.
		static JsonObject LogListGet(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			JsonObject b = (JsonObject)p["battle"];
			Func<string, JsonObject> wl = side => new JsonObject { ["win"] = Json.Int(b[side + "_win"]), ["lose"] = Json.Int(b[side + "_lose"]) };
			JsonObject total = new JsonObject {
				["win"] = Json.Int(b["attack_win"]) + Json.Int(b["defence_win"]),
				["lose"] = Json.Int(b["attack_lose"]) + Json.Int(b["defence_lose"]),
			};
			JsonObject r = new JsonObject {
				["title"] = Json.Int(p["title_id"]),
				["wants"] = Wants(p),
				["equip"] = Rules.EquipNum(req, p),
				["battlecounts"] = new JsonObject { ["total"] = total, ["attack"] = wl("attack"), ["defence"] = wl("defence") },
				["gatya_pt"] = Json.Int(p["gatya_pt"]),
				["rank"] = Rules.Rank(req, p),
				["rankdata"] = new JsonObject {
					["rank"] = Rules.Rank(req, p), ["bp_level"] = Json.Int(p["bp_level"]), ["update"] = Json.Time(req.Now),
					["bp_total"] = Json.Int(p["bp"]), ["bp_weekly"] = Json.Int(p["bp_weekly"]),
				},
			};
			// The client looks for these two with contains: left out when there is none.
			if (!string.IsNullOrEmpty(Json.Str(p["comment_id"]))) r["comment_id"] = Json.Str(p["comment_id"]);
			JsonObject special = Rules.Equipment(p).FirstOrDefault(e => Json.Bool(e["equipped"])
				&& Json.Int(Rules.EquipMaster(req, e)["position"]) == Rules.POSITION_SUPER_ARTS);
			if (special != null) r["special"] = special.DeepClone();
			return r;
		}

		// The wish list as the profile's wish window shows it: its five slots, the empty ones {0, 0}.
		static JsonArray Wants(JsonObject p)
		{
			JsonArray wants = (JsonArray)p["wants"].DeepClone();
			while (wants.Count < 5) wants.Add(new JsonObject { ["item_type"] = 0, ["item_id"] = 0 });
			return wants;
		}

		// Keeps the viewer's wish list: {item_type (0 item, 1 equipment), item_id (master id)}.
		static JsonObject WantsSet(Request req)
		{
			JsonArray wants = new JsonArray();
			foreach (JsonObject w in Rules.Objects(req.Args["wants"])) {
				int type = Json.Int(w["item_type"]);
				int id = Json.Int(w["item_id"]);
				if (id != 0) req.Data.Master.Row(type == 1 ? "EquipMaster" : "ItemMaster", id);
				wants.Add(new JsonObject { ["item_type"] = type, ["item_id"] = id });
			}
			req.Player["wants"] = wants;
			return new JsonObject { ["wants"] = wants.DeepClone() };
		}

		// Every collection series with every piece and how many of it the player holds.
		static JsonObject CollectionListGet(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			JsonArray list = new JsonArray();
			foreach (JsonObject series in req.Data.Master.Rows("CollectionSeriesMaster")) {
				int sid = Json.Int(series["id"]);
				JsonArray pieces = new JsonArray();
				foreach (JsonObject c in req.Data.Master.Rows("CollectionMaster").Where(c => Json.Int(c["series_master_id"]) == sid)) {
					pieces.Add(new JsonObject { ["master_id"] = Json.Int(c["id"]), ["num"] = Rules.CollectionCount(p, Json.Int(c["id"])) });
				}
				list.Add(new JsonObject { ["master_id"] = sid, ["is_complete"] = Rules.SeriesComplete(req, p, sid), ["collectionList"] = pieces });
			}
			return new JsonObject { ["seriesList"] = list };
		}

		// A player's titles, after giving those whose TitleMaster condition is met: 0 from the
		// start, 1 holding value0 different collection pieces, 2 value0 PvP wins.
		static JsonObject TitleListGet(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			JsonArray titles = Rules.Array(p, "titles");
			foreach (JsonObject t in req.Data.Master.Rows("TitleMaster")) {
				int id = Json.Int(t["id"]);
				if (Rules.Objects(titles).Any(x => Json.Int(x["master_id"]) == id)) continue;
				int cond = Json.Int(t["condition"]);
				int value = Json.Int(t["value0"]);
				bool got = cond == 0
					|| (cond == 1 && Rules.Objects(p["collections"]).Count(c => Json.Int(c["num"]) > 0) >= value)
					|| (cond == 2 && Json.Int(p["battle"]["attack_win"]) >= value);
				if (got) titles.Add(new JsonObject { ["master_id"] = id, ["got_time"] = Json.Time(req.Now) });
			}
			return new JsonObject { ["titles"] = titles.DeepClone() };
		}

		// Shows one of the viewer's titles.
		static JsonObject TitleSet(Request req)
		{
			int id = Json.Int(req.Args["title_id"]);
			if (!Rules.Objects(req.Player["titles"]).Any(x => Json.Int(x["master_id"]) == id)) throw new ApiError(Status.ILLEGAL_ARGS, "title not held: " + id);
			req.Player["title_id"] = id;
			return Rules.WithPlayer(req, new JsonObject { ["title_id"] = id }, null);
		}
	}
}
