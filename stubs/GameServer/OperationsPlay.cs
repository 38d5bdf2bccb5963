// Stands in for the game server's play operations: missions, the area boss, items, and PvP fights
// (the fights themselves run on the client; the server hands out opponents and records results).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
	static partial class Operations
	{
		// The player's entry for an area, 262 when the area is not reached.
		static JsonObject ReachedArea(Request req, JsonObject p, int areaId)
		{
			JsonObject a = Rules.Objects(p["areas"]).FirstOrDefault(x => Json.Int(x["id"]) == areaId);
			if (a == null) throw new ApiError(Status.ILLEGAL_ARGS, "area not reached: " + areaId);
			return a;
		}

		static JsonObject RoundOf(Request req, int areaId, int number)
		{
			return req.Data.Master.Rows("RoundMaster").FirstOrDefault(r => Json.Int(r["area_master_id"]) == areaId && Json.Int(r["number"]) == number);
		}

		static IEnumerable<JsonObject> MissionsOf(Request req, int roundId)
		{
			return req.Data.Master.Rows("MissionMaster").Where(m => Json.Int(m["round_master_id"]) == roundId).OrderBy(m => Json.Int(m["number"]));
		}

		// The player's record of a mission, made on first use.
		static JsonObject MissionState(JsonObject p, int missionId)
		{
			JsonArray list = Rules.Array(p, "missions");
			JsonObject m = Rules.Objects(list).FirstOrDefault(x => Json.Int(x["id"]) == missionId);
			if (m == null) {
				m = new JsonObject { ["id"] = missionId, ["progress"] = 0, ["complete"] = false };
				list.Add(m);
			}
			foreach (string k in new[] { "item1_get", "item2_get", "item3_get", "treasure_get", "item_complete" }) {
				if (m[k] == null) m[k] = false;
			}
			// Actions done, from the progress when the data file gives only that.
			if (m["actions"] == null) m["actions"] = -1;
			return m;
		}

		static int Actions(JsonObject state, JsonObject master)
		{
			int total = Math.Max(1, Json.Int(master["action_total"]));
			int a = Json.Int(state["actions"]);
			return a >= 0 ? a : Json.Int(state["progress"]) * total / 100;
		}

		static JsonObject MissionView(JsonObject state)
		{
			JsonObject o = new JsonObject();
			foreach (string k in new[] { "id", "progress", "complete", "item1_get", "item2_get", "item3_get", "treasure_get", "item_complete" }) {
				o[k] = state[k].DeepClone();
			}
			return o;
		}

		// The missions of the round the player is at in an area.
		static JsonObject MissionListGet(Request req)
		{
			int areaId = Json.Int(req.Args["area"]);
			JsonObject area = ReachedArea(req, req.Player, areaId);
			JsonObject round = RoundOf(req, areaId, Json.Int(area["round_number"]));
			JsonArray missions = new JsonArray();
			if (round != null) {
				foreach (JsonObject m in MissionsOf(req, Json.Int(round["id"]))) missions.Add(MissionView(MissionState(req.Player, Json.Int(m["id"]))));
			}
			return new JsonObject { ["num_missions"] = missions.Count, ["missions"] = missions };
		}

		// What the next tap of a mission brings, drawn ahead so that the client can play its scene
		// before the reply: an item (equipment) drop at item_drop_rate %, a collection piece at
		// treasure_drop_rate %, a slot at slot_rate %, and whether the tap clears the mission.
		static JsonObject RollMissionEvent(Request req, JsonObject p, JsonObject master, JsonObject state)
		{
			int up = Rules.FeverOn(req, p, Rules.FEVER_ITEM_RATE_UP) ? Rules.Setting(req, "fever_up_rate") : 1;
			Random r = req.Data.Random;
			JsonObject ev = new JsonObject { ["type"] = 0, ["param"] = 0, ["get_item_id"] = 0, ["get_collection_id"] = 0, ["comp_series"] = 0, ["slot"] = 0, ["boss"] = false };
			if (r.Next(100) < Json.Int(master["item_drop_rate"]) * up) {
				int[] drops = new[] { "item1_drop1", "item1_drop2", "item1_drop3" }.Select(k => Json.Int(master[k])).Where(x => x != 0).ToArray();
				if (drops.Length > 0) ev["get_item_id"] = drops[r.Next(drops.Length)];
			}
			if (r.Next(100) < Json.Int(master["treasure_drop_rate"]) * up) {
				int[] heroes = new[] { "treasure_hero1", "treasure_hero2", "treasure_hero3" }.Select(k => Json.Int(master[k])).Where(x => x != 0).ToArray();
				if (heroes.Length > 0) {
					int c = heroes[r.Next(heroes.Length)];
					ev["get_collection_id"] = c;
					int series = Json.Int(req.Data.Master.Row("CollectionMaster", c)["series_master_id"]);
					if (Rules.CollectionCount(p, c) == 0 && !Rules.SeriesComplete(req, p, series)) {
						bool rest = req.Data.Master.Rows("CollectionMaster").Where(x => Json.Int(x["series_master_id"]) == series && Json.Int(x["id"]) != c)
							.All(x => Rules.CollectionCount(p, Json.Int(x["id"])) > 0);
						if (rest) ev["comp_series"] = series;
					}
				}
			}
			if (r.Next(100) < Json.Int(master["slot_rate"])) {
				ev["slot"] = 1 + r.Next(6);
				ev["type"] = 1;
			}
			int total = Math.Max(1, Json.Int(master["action_total"]));
			ev["is_clear"] = !Json.Bool(state["complete"]) && Actions(state, master) + 1 >= total;
			return ev;
		}

		// One tap of a mission. is_real false only reads the state: the progress and the event the
		// next tap brings. A real tap spends need_action AP (529 when short; less while an AP fever
		// runs), moves the mission on one action of action_total, gives the mission's exp, a gold
		// amount between income_min and income_max and its ranking points, then what its drawn
		// event holds: the equipment, the collection piece (and the series when that completes it),
		// the slot's fever. Clearing the mission gives a status point and, when every mission of the
		// round is cleared, opens the area's boss.
		static JsonObject MissionDo(Request req)
		{
			JsonObject p = req.Player;
			int missionId = Json.Int(req.Args["mission_master_id"]);
			JsonObject master = req.Data.Master.Row("MissionMaster", missionId);
			JsonObject round = req.Data.Master.Row("RoundMaster", Json.Int(master["round_master_id"]));
			int areaId = Json.Int(round["area_master_id"]);
			JsonObject area = ReachedArea(req, p, areaId);
			if (Json.Int(round["number"]) > Json.Int(area["round_number"])) throw new ApiError(Status.ILLEGAL_ARGS, "round not reached");
			bool real = req.Args["is_real"] == null || Json.Bool(req.Args["is_real"]);

			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			JsonObject state = MissionState(p, missionId);
			JsonObject nexts = (JsonObject)p["mission_next"];
			string key = missionId.ToString();
			JsonObject ev = nexts[key] as JsonObject;
			if (ev == null) {
				ev = RollMissionEvent(req, p, master, state);
				nexts[key] = ev;
			}
			if (!real) {
				return Rules.WithPlayer(req, new JsonObject {
					["progress"] = Json.Int(state["progress"]), ["is_clear"] = false,
					["missionEvent"] = ev.DeepClone(), ["nextMissionEvent"] = ev.DeepClone(),
				}, before);
			}

			int need = Json.Int(master["need_action"]);
			if (Rules.FeverOn(req, p, Rules.FEVER_AP_CONSUME_DOWN)) need = (int)(need * (double)req.Data.Settings["fever_ap_consume_down_rate"]);
			Rules.Spend(p, "m", need, Status.NO_AP);

			int total = Math.Max(1, Json.Int(master["action_total"]));
			int actions = Math.Min(total, Actions(state, master) + 1);
			state["actions"] = actions;
			state["progress"] = actions * 100 / total;
			JsonObject done = (JsonObject)ev.DeepClone();
			bool clear = !Json.Bool(state["complete"]) && actions >= total;
			done["is_clear"] = clear;

			int expUp = Rules.FeverOn(req, p, Rules.FEVER_EXP_UP) ? Rules.Setting(req, "fever_up_rate") : 1;
			int goldUp = Rules.FeverOn(req, p, Rules.FEVER_GOLD_UP) ? Rules.Setting(req, "fever_up_rate") : 1;
			int min = Json.Int(master["income_min"]);
			int max = Math.Max(min, Json.Int(master["income_max"]));
			Rules.AddExp(req, p, Json.Int(master["exp"]) * expUp);
			Rules.AddGold(p, req.Data.Random.Next(min, max + 1) * goldUp);
			Rules.AddBp(req, p, Json.Int(master["ranking_point"]));

			int item = Json.Int(done["get_item_id"]);
			if (item != 0) {
				if (Rules.Equipment(p).Count() < Rules.EquipMax(req)) {
					Rules.AddEquipment(req, p, item);
					string[] slots = { "item1_drop1", "item1_drop2", "item1_drop3" };
					for (int i = 0; i < slots.Length; i++) {
						if (Json.Int(master[slots[i]]) == item) state["item" + (i + 1) + "_get"] = true;
					}
					state["item_complete"] = Json.Bool(state["item1_get"]) && Json.Bool(state["item2_get"]) && Json.Bool(state["item3_get"]);
				} else {
					done["get_item_id"] = 0;
				}
			}
			int piece = Json.Int(done["get_collection_id"]);
			if (piece != 0) {
				done["comp_series"] = Rules.GiveCollection(req, p, piece);
				state["treasure_get"] = true;
			} else {
				done["comp_series"] = 0;
			}
			int slot = Json.Int(done["slot"]);
			if (slot == 6) {
				for (int e = Rules.FEVER_ITEM_RATE_UP; e <= Rules.FEVER_AP_CONSUME_DOWN; e++) Rules.StartFever(req, p, e);
			} else if (slot >= 2) {
				Rules.StartFever(req, p, slot - 2);
			}

			done["boss"] = false;
			if (clear) {
				state["complete"] = true;
				p["sp_point"] = Json.Int(p["sp_point"]) + Rules.Setting(req, "mission_clear_sp_point");
				Rules.AddLog(req, p, 0, "Mission " + missionId + " cleared.", p);
				JsonObject current = RoundOf(req, areaId, Json.Int(area["round_number"]));
				if (current != null && !Json.Bool(area["is_boss"]) && !Json.Bool(area["cleared"])
					&& MissionsOf(req, Json.Int(current["id"])).All(m => Json.Bool(MissionState(p, Json.Int(m["id"]))["complete"]))) {
					area["is_boss"] = true;
					done["boss"] = true;
				}
			}

			JsonObject next = RollMissionEvent(req, p, master, state);
			nexts[key] = next;
			return Rules.WithPlayer(req, new JsonObject {
				["progress"] = Json.Int(state["progress"]), ["is_clear"] = clear,
				["missionEvent"] = done, ["nextMissionEvent"] = next.DeepClone(),
			}, before);
		}

		// The boss of the round the player is at, when it is open (544 otherwise).
		static JsonObject BossGet(Request req)
		{
			int areaId = Json.Int(req.Args["area"]);
			JsonObject area = ReachedArea(req, req.Player, areaId);
			JsonObject round = RoundOf(req, areaId, Json.Int(area["round_number"]));
			if (!Json.Bool(area["is_boss"]) || round == null) throw new ApiError(Status.NO_BOSS_BATTLE, "no boss open in area " + areaId);
			return new JsonObject { ["area"] = areaId, ["round"] = Json.Int(round["id"]), ["round_number"] = Json.Int(round["number"]), ["boss"] = Json.Int(round["boss"]) };
		}

		// The area after this one: the next in its world, else the first of the next world; null at
		// the end.
		static JsonObject NextArea(Request req, JsonObject areaMaster)
		{
			Master m = req.Data.Master;
			int world = Json.Int(areaMaster["world_master_id"]);
			JsonObject next = m.Rows("AreaMaster").FirstOrDefault(a => Json.Int(a["world_master_id"]) == world && Json.Int(a["number"]) == Json.Int(areaMaster["number"]) + 1);
			if (next != null) return next;
			int worldNumber = Json.Int(m.Row("WorldMaster", world)["number"]);
			JsonObject nextWorld = m.Rows("WorldMaster").FirstOrDefault(w => Json.Int(w["number"]) == worldNumber + 1);
			if (nextWorld == null) return null;
			return m.Rows("AreaMaster").Where(a => Json.Int(a["world_master_id"]) == Json.Int(nextWorld["id"])).OrderBy(a => Json.Int(a["number"])).FirstOrDefault();
		}

		// The end of a boss fight. A win gives the round's exp and gold and the prizes of its boss's
		// EnemyMaster row (a piece of equipment only while there is room for it), and moves the
		// player on: to the area's next round, or, after its last round, into the next area (the area
		// stays cleared). unlockInfo holds the world, area and round ids the player is at after it.
		static JsonObject BossResult(Request req)
		{
			JsonObject p = req.Player;
			int areaId = Json.Int(req.Args["area"]);
			JsonObject area = ReachedArea(req, p, areaId);
			JsonObject round = RoundOf(req, areaId, Json.Int(area["round_number"]));
			if (!Json.Bool(area["is_boss"]) || round == null) throw new ApiError(Status.NO_BOSS_BATTLE, "no boss open in area " + areaId);
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			JsonObject areaMaster = req.Data.Master.Row("AreaMaster", areaId);
			JsonObject at = area;
			JsonArray prizes = new JsonArray();
			if (Json.Bool(req.Args["is_win"])) {
				Rules.AddExp(req, p, Json.Int(round["exp"]));
				Rules.AddGold(p, Json.Int(round["gold"]));
				foreach (JsonObject prize in Rules.Objects(req.Data.Master.Row("EnemyMaster", Json.Int(round["boss"]))["prizes"])) {
					int type = Json.Int(prize["type"]);
					if (type == 1 && Rules.Equipment(p).Count() >= Rules.EquipMax(req)) continue;
					prizes.Add(GivePrize(req, p, type, Json.Int(prize["master_id"]), Math.Max(1, Json.Int(prize["num"]))));
				}
				area["is_boss"] = false;
				if (RoundOf(req, areaId, Json.Int(round["number"]) + 1) != null) {
					area["round_number"] = Json.Int(round["number"]) + 1;
				} else {
					area["cleared"] = true;
					JsonObject next = NextArea(req, areaMaster);
					if (next != null) {
						at = Rules.Objects(p["areas"]).FirstOrDefault(x => Json.Int(x["id"]) == Json.Int(next["id"]));
						if (at == null) {
							at = new JsonObject { ["id"] = Json.Int(next["id"]), ["round_number"] = 0, ["is_boss"] = false };
							Rules.Array(p, "areas").Add(at);
						}
					}
				}
			}
			JsonObject atMaster = req.Data.Master.Row("AreaMaster", Json.Int(at["id"]));
			JsonObject atRound = RoundOf(req, Json.Int(at["id"]), Json.Int(at["round_number"]));
			JsonObject unlock = new JsonObject {
				["world"] = Json.Int(atMaster["world_master_id"]), ["area"] = Json.Int(at["id"]), ["round"] = atRound == null ? 0 : Json.Int(atRound["id"]),
			};
			return Rules.WithPlayer(req, new JsonObject { ["unlockInfo"] = unlock, ["prizes"] = prizes }, before);
		}

		// The viewer's (or, with user_id, another player's) items.
		static JsonObject ItemListGet(Request req)
		{
			return new JsonObject { ["itemList"] = Rules.ItemList(Rules.TargetPlayer(req, "user_id")) };
		}

		// Uses one item: effect 0 gives effect_point AP, effect 1 effect_point FP and DP (each to its
		// maximum). Other items can't be used (262); 531 when the player has none.
		static JsonObject ItemUse(Request req)
		{
			JsonObject p = req.Player;
			int id = Json.Int(req.Args["item_id"]);
			JsonObject master = req.Data.Master.Row("ItemMaster", id);
			int effect = Json.Int(master["effect"]);
			if (effect != 0 && effect != 1) throw new ApiError(Status.ILLEGAL_ARGS, "item " + id + " can't be used");
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			Rules.TakeItem(p, id, 1);
			int n = Json.Int(master["effect_point"]);
			if (effect == 0) {
				Rules.Recover(p, "m", n);
			} else {
				Rules.Recover(p, "f", n);
				Rules.Recover(p, "d", n);
			}
			return Rules.WithPlayer(req, new JsonObject { ["item"] = new JsonObject { ["master_id"] = id, ["num"] = Rules.ItemCount(p, id) } }, before);
		}

		// Players the viewer may fight: not the viewer, no friend, no friend request either way.
		static IEnumerable<JsonObject> Opponents(Request req)
		{
			JsonObject v = req.Player;
			return req.Data.Players.Values.Where(o => o != v && !Rules.AreFriends(v, o) && !Rules.Requested(v, o) && !Rules.Requested(o, v));
		}

		// Opponents: type 0 nearest in level, type 1 those holding the collection piece asked for
		// (nearest in level), type 2 those who attacked the viewer, latest first.
		static JsonObject BattleListGet(Request req)
		{
			JsonObject v = req.Player;
			int type = Json.Int(req.Args["type"]);
			int level = Json.Int(v["level"]);
			IEnumerable<JsonObject> list;
			if (type == 2) {
				List<int> ids = Rules.Objects(v["game_logs"]).Where(l => Json.Int(l["type"]) == 3).Select(l => Json.Int(l["player_id"])).Distinct().ToList();
				list = ids.Select(id => Rules.Player(req, id)).Where(o => o != null && Opponents(req).Contains(o));
			} else {
				list = Opponents(req);
				if (type == 1) {
					int piece = Json.Int(req.Args["collection"]);
					list = list.Where(o => Rules.CollectionCount(o, piece) > 0);
				}
				list = list.OrderBy(o => Math.Abs(Json.Int(o["level"]) - level)).ThenBy(o => Json.Int(o["id"]));
			}
			return new JsonObject { ["PlayerList"] = Rules.ToArray(Rules.Page(list, req).Select(o => (JsonNode)Rules.PlayerView(req, o))) };
		}

		// Sets up a fight with to_id (549 for a friend or a friend request; target_cmid, when sent,
		// must be a piece the opponent holds): both sides' equipment worn, the FP it will cost, a
		// session id for pvpStart/pvpEnd. The rate table is empty: every piece counts in full.
		static JsonObject PvpPre(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["to_id"]));
			if (o == v) throw new ApiError(Status.ILLEGAL_USERID, "can't fight oneself");
			if (Rules.AreFriends(v, o) || Rules.Requested(v, o) || Rules.Requested(o, v)) throw new ApiError(Status.FRIEND_BATTLE, "friend");
			int target = Json.Int(req.Args["target_cmid"]);
			if (target > 0 && Rules.CollectionCount(o, target) <= 0) throw new ApiError(Status.ILLEGAL_ARGS, "opponent has no piece " + target);
			string session = "pvp-" + req.ViewerId + "-" + req.Data.NextId();
			int useFp = Json.Int(Rules.Settings(req, "pvp")["use_fp"]);
			req.Data.PvpSessions[session] = new JsonObject {
				["viewer"] = req.ViewerId, ["to_id"] = Json.Int(o["id"]), ["target_cmid"] = target, ["use_fp"] = useFp, ["started"] = false, ["ended"] = false,
			};
			Rules.Settle(req, v);
			return Rules.WithPlayer(req, new JsonObject {
				["ownerPlayer"] = Rules.PlayerView(req, o),
				["viewerEquipList"] = Rules.EquippedList(v),
				["ownerEquipList"] = Rules.EquippedList(o),
				["use_fp"] = useFp,
				["pvp_session_id"] = session,
				["rankdata"] = Rules.RankData(req, v),
				["rateTable"] = new JsonObject(),
			}, null);
		}

		static JsonObject PvpSession(Request req)
		{
			JsonObject s;
			if (!req.Data.PvpSessions.TryGetValue(Json.Str(req.Args["pvp_session_id"]) ?? "", out s) || Json.Int(s["viewer"]) != req.ViewerId) {
				throw new ApiError(Status.ILLEGAL_ARGS, "no such pvp session");
			}
			return s;
		}

		// Starts the fight: spends its FP (536 when short).
		static JsonObject PvpStart(Request req)
		{
			JsonObject s = PvpSession(req);
			if (Json.Bool(s["started"])) throw new ApiError(Status.ILLEGAL_ARGS, "pvp session already started");
			Rules.Settle(req, req.Player);
			JsonObject before = Rules.Snapshot(req.Player);
			Rules.Spend(req.Player, "f", Json.Int(s["use_fp"]), Status.NO_FP);
			s["started"] = true;
			return Rules.WithPlayer(req, new JsonObject(), before);
		}

		// Records the end of a fight: the win or loss on both players' counts, the rewards the data
		// file gives for it, a log for the opponent; on a win one collection piece moves from the
		// opponent to the viewer (the one aimed at, else one of the opponent's at random), with the
		// series when that completes it.
		static JsonObject PvpEnd(Request req)
		{
			JsonObject s = PvpSession(req);
			if (!Json.Bool(s["started"]) || Json.Bool(s["ended"])) throw new ApiError(Status.ILLEGAL_ARGS, "pvp session not running");
			s["ended"] = true;
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(s["to_id"]));
			bool win = Json.Bool(req.Args["is_win"]);
			Rules.Settle(req, v);
			JsonObject before = Rules.Snapshot(v);
			JsonObject reward = (JsonObject)Rules.Settings(req, "pvp")[win ? "win" : "lose"];
			Rules.AddExp(req, v, Json.Int(reward["exp"]));
			Rules.AddGold(v, Json.Int(reward["gold"]));
			Rules.AddBp(req, v, Json.Int(reward["bp"]));
			JsonObject vb = (JsonObject)v["battle"];
			JsonObject ob = (JsonObject)o["battle"];
			string vk = win ? "attack_win" : "attack_lose";
			string ok = win ? "defence_lose" : "defence_win";
			vb[vk] = Json.Int(vb[vk]) + 1;
			ob[ok] = Json.Int(ob[ok]) + 1;
			int got = 0;
			int series = 0;
			if (win) {
				int target = Json.Int(s["target_cmid"]);
				if (target <= 0 || Rules.CollectionCount(o, target) <= 0) {
					int[] held = Rules.Objects(o["collections"]).Where(c => Json.Int(c["num"]) > 0).Select(c => Json.Int(c["master_id"])).ToArray();
					target = held.Length == 0 ? 0 : held[req.Data.Random.Next(held.Length)];
				}
				if (target > 0) {
					Rules.AddCollection(o, target, -1);
					series = Rules.GiveCollection(req, v, target);
					got = target;
				}
			}
			Rules.AddLog(req, o, 3, Json.Str(v["name"]) + (win ? " beat you." : " lost to you."), v);
			return Rules.WithPlayer(req, new JsonObject {
				["got_collection_master_id"] = got, ["ownerPlayer"] = Rules.PlayerView(req, o), ["comp_series"] = series,
			}, before);
		}

		// The viewer's game log of one type, latest first.
		static JsonObject GameLogListGet(Request req)
		{
			int type = Json.Int(req.Args["type"]);
			IEnumerable<JsonObject> logs = Rules.Objects(req.Player["game_logs"]).Where(l => Json.Int(l["type"]) == type);
			JsonArray list = new JsonArray();
			foreach (JsonObject l in Rules.Page(logs, req)) {
				JsonObject other = Rules.Player(req, Json.Int(l["player_id"]));
				JsonObject e = new JsonObject { ["txt"] = Json.Str(l["txt"]), ["type"] = type, ["c_time"] = l["c_time"].DeepClone() };
				if (other != null) e["player"] = Rules.PlayerView(req, other);
				list.Add(e);
			}
			return new JsonObject { ["gameLogs"] = list };
		}
	}
}
