// Stands in for the game server's social operations: friends and friend requests, invitations,
// presents, trades, greetings (gots) and the weekly ranking.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
	static partial class Operations
	{
		// ---- friends ----

		static JsonObject PeopleList(Request req, IEnumerable<JsonObject> people)
		{
			List<JsonObject> all = people.ToList();
			return new JsonObject {
				["friends"] = Rules.ToArray(Rules.Page(all, req).Select(p => (JsonNode)Rules.PlayerView(req, p))),
				["total"] = all.Count,
			};
		}

		static IEnumerable<JsonObject> Friends(Request req, JsonObject p)
		{
			return Rules.Ints(p["friends"]).Select(id => Rules.Player(req, id)).Where(x => x != null);
		}

		// A player's friends, with the friend limit of the data file.
		static JsonObject FriendListGet(Request req)
		{
			JsonObject r = PeopleList(req, Friends(req, Rules.TargetPlayer(req, "user_id")));
			r["friend_limit"] = Rules.Setting(req, "friend_limit");
			return r;
		}

		// Players the viewer could ask to be friends: not the viewer, not friends, no request
		// either way; nearest in level first.
		static JsonObject FriendSearch(Request req)
		{
			JsonObject v = req.Player;
			int level = Json.Int(v["level"]);
			List<JsonObject> all = req.Data.Players.Values
				.Where(o => o != v && !Rules.AreFriends(v, o) && !Rules.Requested(v, o) && !Rules.Requested(o, v))
				.OrderBy(o => Math.Abs(Json.Int(o["level"]) - level)).ThenBy(o => Json.Int(o["id"])).ToList();
			int limit = Json.Int(req.Args["limit"]);
			IEnumerable<JsonObject> page = limit > 0 ? all.Take(limit) : all;
			return new JsonObject { ["friends"] = Rules.ToArray(page.Select(o => (JsonNode)Rules.PlayerView(req, o))), ["total"] = all.Count };
		}

		// The requests the viewer has sent.
		static JsonObject FriendRequestGet(Request req)
		{
			return PeopleList(req, Rules.Ints(req.Player["friend_requests"]).Select(id => Rules.Player(req, id)).Where(x => x != null));
		}

		// The requests sent to the viewer.
		static JsonObject FriendReceiveGet(Request req)
		{
			return PeopleList(req, req.Data.Players.Values.Where(o => Rules.Requested(o, req.Player)).OrderBy(o => Json.Int(o["id"])));
		}

		// Asks friend_id to be a friend: 516 for no such player or the viewer, 518 already friends,
		// 530 already asked, 527 when they have asked the viewer already.
		static JsonObject FriendRequestSend(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["friend_id"]));
			if (o == v) throw new ApiError(Status.ILLEGAL_USERID, "can't befriend oneself");
			if (Rules.AreFriends(v, o)) throw new ApiError(Status.ALREADY_FRIEND, "already friends");
			if (Rules.Requested(v, o)) throw new ApiError(Status.FRIEND_FAILED, "already asked");
			if (Rules.Requested(o, v)) throw new ApiError(Status.ALREADY_RECEIVED, "they have asked already");
			Rules.Array(v, "friend_requests").Add(Json.Int(o["id"]));
			return new JsonObject { ["friend_id"] = Json.Int(o["id"]) };
		}

		static void RemoveInt(JsonObject p, string key, int value)
		{
			JsonArray a = Rules.Array(p, key);
			foreach (JsonNode n in a.Where(n => Json.Int(n) == value).ToList()) a.Remove(n);
		}

		// Answers friend_id's request: accept makes both friends; either way the request is gone.
		// 530 when there is no such request.
		static JsonObject FriendReceiveResult(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["friend_id"]));
			if (!Rules.Requested(o, v)) throw new ApiError(Status.FRIEND_FAILED, "no request from " + Json.Int(o["id"]));
			RemoveInt(o, "friend_requests", Json.Int(v["id"]));
			if (Json.Bool(req.Args["accept"]) && !Rules.AreFriends(v, o)) {
				Rules.Array(v, "friends").Add(Json.Int(o["id"]));
				Rules.Array(o, "friends").Add(Json.Int(v["id"]));
			}
			return new JsonObject { ["friend_id"] = Json.Int(o["id"]) };
		}

		// Ends a friendship on both sides; 517 when not friends.
		static JsonObject FriendDelete(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["friend_id"]));
			if (!Rules.AreFriends(v, o)) throw new ApiError(Status.NOT_FRIEND, "not friends");
			RemoveInt(v, "friends", Json.Int(o["id"]));
			RemoveInt(o, "friends", Json.Int(v["id"]));
			return new JsonObject { ["friend_id"] = Json.Int(o["id"]) };
		}

		// Withdraws the viewer's request to friend_id (or, when there is none, drops theirs to the
		// viewer); 530 when there is neither.
		static JsonObject FriendRequestDelete(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["friend_id"]));
			if (Rules.Requested(v, o)) RemoveInt(v, "friend_requests", Json.Int(o["id"]));
			else if (Rules.Requested(o, v)) RemoveInt(o, "friend_requests", Json.Int(v["id"]));
			else throw new ApiError(Status.FRIEND_FAILED, "no request");
			return new JsonObject { ["friend_id"] = Json.Int(o["id"]) };
		}

		// Notes the platform friends the viewer invited.
		static JsonObject InviteSet(Request req)
		{
			JsonArray invited = Rules.Array(req.Player, "invited");
			foreach (int id in Rules.Ints(req.Args["inviteList"])) {
				if (!Rules.Ints(invited).Contains(id)) invited.Add(id);
			}
			return new JsonObject();
		}

		// ---- presents ----

		static void AddPresent(Request req, JsonObject to, JsonObject from, int type, int value, int num, JsonObject equip)
		{
			JsonObject pr = new JsonObject {
				["id"] = req.Data.NextId(), ["from_id"] = Json.Int(from["id"]), ["prize_type"] = type, ["prize_value"] = value, ["num"] = num,
				["c_time"] = Json.Time(req.Now),
			};
			if (equip != null) pr["equip"] = equip;
			Rules.Array(to, "presents").Insert(0, pr);
		}

		// A present as the client reads it (APIRespPresentData).
		static JsonObject PresentView(Request req, JsonObject pr)
		{
			JsonObject from = Rules.Player(req, Json.Int(pr["from_id"])) ?? req.Player;
			JsonObject item = new JsonObject { ["prize_type"] = Json.Int(pr["prize_type"]), ["prize_value"] = Json.Int(pr["prize_value"]), ["num"] = Json.Int(pr["num"]) };
			if (pr["equip"] != null) item["equip"] = pr["equip"].DeepClone();
			return new JsonObject { ["id"] = Json.Int(pr["id"]), ["player"] = Rules.PlayerView(req, from), ["item"] = item, ["c_time"] = pr["c_time"].DeepClone() };
		}

		static JsonObject PresentListGet(Request req)
		{
			JsonArray all = Rules.Array(req.Player, "presents");
			return new JsonObject {
				["present_list"] = Rules.ToArray(Rules.Page(Rules.Objects(all), req).Select(pr => (JsonNode)PresentView(req, pr))),
				["total"] = all.Count,
			};
		}

		// Takes a present: gold, items or the piece of equipment go to the viewer (533 when the
		// holding limit is reached).
		static JsonObject PresentReceive(Request req)
		{
			JsonObject p = req.Player;
			int id = Json.Int(req.Args["present_id"]);
			JsonObject pr = Rules.Objects(p["presents"]).FirstOrDefault(x => Json.Int(x["id"]) == id);
			if (pr == null) throw new ApiError(Status.ALREADY_RECEIVED, "no present " + id);
			Rules.Settle(req, p);
			JsonObject before = Rules.Snapshot(p);
			int type = Json.Int(pr["prize_type"]);
			if (type == Rules.PRIZE_EQUIP) {
				Rules.CheckEquipRoom(req, p, 1);
				JsonObject e = (JsonObject)pr["equip"].DeepClone();
				e["equipped"] = false;
				Rules.Array(p, "equipment").Add(e);
			} else if (type == Rules.PRIZE_ITEM) {
				Rules.AddItem(req, p, Json.Int(pr["prize_value"]), Math.Max(1, Json.Int(pr["num"])));
			} else if (type == Rules.PRIZE_GOLD) {
				Rules.AddGold(p, Json.Int(pr["prize_value"]));
			}
			Rules.Array(p, "presents").Remove(pr);
			return Rules.WithPlayer(req, new JsonObject(), before);
		}

		// Sends user_id one item (prize_type 4, prize_value = the item) or a piece of equipment
		// (5, prize_value = the piece: can_send, not worn; 537 otherwise).
		static JsonObject PresentSend(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["user_id"]));
			if (o == v) throw new ApiError(Status.ILLEGAL_USERID, "can't send oneself a present");
			JsonObject present = req.Args["present"] as JsonObject;
			if (present == null) throw new ApiError(Status.ILLEGAL_ARGS, "no present");
			int type = Json.Int(present["prize_type"]);
			int value = Json.Int(present["prize_value"]);
			Rules.Settle(req, v);
			JsonObject before = Rules.Snapshot(v);
			if (type == Rules.PRIZE_ITEM) {
				if (!Json.Bool(req.Data.Master.Row("ItemMaster", value)["can_send"])) throw new ApiError(Status.CAN_NOT_SEND, "item can't be sent");
				Rules.TakeItem(v, value, 1);
				AddPresent(req, o, v, type, value, 1, null);
			} else if (type == Rules.PRIZE_EQUIP) {
				JsonObject e = Rules.OwnEquipment(v, value);
				if (Json.Bool(e["equipped"]) || !Json.Bool(Rules.EquipMaster(req, e)["can_send"])) throw new ApiError(Status.CAN_NOT_SEND, "equipment can't be sent");
				Rules.Array(v, "equipment").Remove(e);
				AddPresent(req, o, v, type, value, 1, e);
			} else {
				throw new ApiError(Status.ILLEGAL_ARGS, "prize_type " + type);
			}
			return Rules.WithPlayer(req, new JsonObject(), before);
		}

		// ---- trades ----

		// Goods of a trade as the client reads them (APIRespTradeItem), with the piece of
		// equipment when its owner still has it.
		static JsonArray GoodsView(Request req, JsonNode goods, JsonObject owner)
		{
			JsonArray a = new JsonArray();
			foreach (JsonObject g in Rules.Objects(goods)) {
				JsonObject o = new JsonObject { ["prize_type"] = Json.Int(g["prize_type"]), ["prize_item"] = Json.Int(g["prize_item"]), ["prize_value"] = Json.Int(g["prize_value"]) };
				if (Json.Int(g["prize_type"]) == Rules.PRIZE_EQUIP) {
					JsonObject e = g["equip"] as JsonObject ?? (owner == null ? null : Rules.Equipment(owner).FirstOrDefault(x => Json.Int(x["id"]) == Json.Int(g["prize_value"])));
					if (e != null) o["equip"] = e.DeepClone();
				}
				a.Add(o);
			}
			return a;
		}

		// A trade as the viewer sees it: player is the other side.
		static JsonObject TradeView(Request req, JsonObject t)
		{
			JsonObject from = Rules.Player(req, Json.Int(t["from_id"]));
			JsonObject to = Rules.Player(req, Json.Int(t["to_id"]));
			JsonObject other = Json.Int(t["from_id"]) == req.ViewerId ? to : from;
			JsonObject o = new JsonObject {
				["id"] = Json.Int(t["id"]), ["from_id"] = Json.Int(t["from_id"]), ["to_id"] = Json.Int(t["to_id"]),
				["send_items"] = GoodsView(req, t["send_items"], from), ["want_items"] = GoodsView(req, t["want_items"], to),
				["c_time"] = t["c_time"].DeepClone(),
			};
			if (other != null) o["player"] = Rules.PlayerView(req, other);
			return o;
		}

		// The goods sent: {prize_type 4 (prize_item = the item, prize_value = how many), 5
		// (prize_item = its master, prize_value = the piece), 1 (prize_value = gold)}.
		static JsonArray ReadGoods(JsonNode goods)
		{
			JsonArray a = new JsonArray();
			foreach (JsonObject g in Rules.Objects(goods)) {
				a.Add(new JsonObject { ["prize_type"] = Json.Int(g["prize_type"]), ["prize_item"] = Json.Int(g["prize_item"]), ["prize_value"] = Json.Int(g["prize_value"]) });
			}
			return a;
		}

		// The owner holds all the goods: 531 for an item or piece not held, 514 for gold not held, 262
		// for a piece worn or not sendable.
		static void CheckGoods(Request req, JsonObject owner, JsonNode goods)
		{
			Dictionary<int, int> items = new Dictionary<int, int>();
			int gold = 0;
			foreach (JsonObject g in Rules.Objects(goods)) {
				int type = Json.Int(g["prize_type"]);
				int item = Json.Int(g["prize_item"]);
				int value = Json.Int(g["prize_value"]);
				if (type == Rules.PRIZE_ITEM) {
					if (value <= 0 || !req.Data.Master.Has("ItemMaster", item)) throw new ApiError(Status.ILLEGAL_ARGS, "bad item goods");
					items[item] = (items.ContainsKey(item) ? items[item] : 0) + value;
				} else if (type == Rules.PRIZE_EQUIP) {
					JsonObject e = Rules.Equipment(owner).FirstOrDefault(x => Json.Int(x["id"]) == value);
					if (e == null) throw new ApiError(Status.NO_ITEM, "no equipment " + value);
					if (Json.Bool(e["equipped"]) || !Json.Bool(Rules.EquipMaster(req, e)["can_send"])) throw new ApiError(Status.ILLEGAL_ARGS, "equipment " + value + " can't be traded");
				} else if (type == Rules.PRIZE_GOLD) {
					if (value <= 0) throw new ApiError(Status.ILLEGAL_ARGS, "bad gold goods");
					gold += value;
				} else {
					throw new ApiError(Status.ILLEGAL_ARGS, "prize_type " + type);
				}
			}
			foreach (KeyValuePair<int, int> kv in items) {
				if (Rules.ItemCount(owner, kv.Key) < kv.Value) throw new ApiError(Status.NO_ITEM, "not enough of item " + kv.Key);
			}
			if (Json.Int(owner["gold"]) < gold) throw new ApiError(Status.NO_V_MONEY, "not enough gold");
		}

		// Moves goods from owner to the receiver's presents.
		static void HandOver(Request req, JsonObject owner, JsonObject receiver, JsonNode goods)
		{
			foreach (JsonObject g in Rules.Objects(goods)) {
				int type = Json.Int(g["prize_type"]);
				int value = Json.Int(g["prize_value"]);
				if (type == Rules.PRIZE_ITEM) {
					Rules.TakeItem(owner, Json.Int(g["prize_item"]), value);
					AddPresent(req, receiver, owner, type, Json.Int(g["prize_item"]), value, null);
				} else if (type == Rules.PRIZE_EQUIP) {
					JsonObject e = Rules.OwnEquipment(owner, value);
					Rules.Array(owner, "equipment").Remove(e);
					g["equip"] = e.DeepClone();
					AddPresent(req, receiver, owner, type, value, 1, e);
				} else {
					Rules.AddGold(owner, -value);
					AddPresent(req, receiver, owner, type, value, 1, null);
				}
			}
		}

		static JsonObject OpenTrade(Request req, int id)
		{
			JsonObject t = req.Data.Trades.FirstOrDefault(x => Json.Int(x["id"]) == id);
			if (t == null) throw new ApiError(Status.ILLEGAL_ARGS, "no trade " + id);
			return t;
		}

		// The open trades the viewer made or was offered.
		static JsonObject TradeEnter(Request req)
		{
			return new JsonObject {
				["trade"] = Rules.ToArray(req.Data.Trades.Where(t => Json.Int(t["from_id"]) == req.ViewerId || Json.Int(t["to_id"]) == req.ViewerId)
					.OrderByDescending(t => Json.Int(t["id"])).Select(t => (JsonNode)TradeView(req, t))),
			};
		}

		// Offers a trade to to_id: the viewer's send_items for their want_items, both held now
		// (531, 514 otherwise); 534 past the open trades limit of the data file.
		static JsonObject TradeRequest(Request req)
		{
			JsonObject v = req.Player;
			JsonObject t = req.Args["trade"] as JsonObject;
			if (t == null) throw new ApiError(Status.ILLEGAL_ARGS, "no trade");
			JsonObject o = Rules.OtherPlayer(req, Json.Int(t["to_id"]));
			if (o == v) throw new ApiError(Status.ILLEGAL_USERID, "can't trade with oneself");
			JsonArray send = ReadGoods(t["send_items"]);
			JsonArray want = ReadGoods(t["want_items"]);
			if (send.Count == 0 && want.Count == 0) throw new ApiError(Status.ILLEGAL_ARGS, "empty trade");
			CheckGoods(req, v, send);
			CheckGoods(req, o, want);
			if (req.Data.Trades.Count(x => Json.Int(x["from_id"]) == req.ViewerId) >= Rules.Setting(req, "trade_max")) throw new ApiError(Status.TRADE_NUM_OVER, "too many trades");
			JsonObject trade = new JsonObject {
				["id"] = req.Data.NextId(), ["from_id"] = req.ViewerId, ["to_id"] = Json.Int(o["id"]),
				["send_items"] = send, ["want_items"] = want, ["c_time"] = Json.Time(req.Now),
			};
			req.Data.Trades.Add(trade);
			return new JsonObject { ["trade"] = TradeView(req, trade) };
		}

		// Accepts a trade offered to the viewer: each side's goods go to the other's presents. 531,
		// 514 when a side no longer holds its goods (262 when a piece is worn).
		static JsonObject TradeAccept(Request req)
		{
			JsonObject v = req.Player;
			JsonObject arg = req.Args["trade"] as JsonObject;
			JsonObject t = OpenTrade(req, arg == null ? 0 : Json.Int(arg["id"]));
			if (Json.Int(t["to_id"]) != req.ViewerId) throw new ApiError(Status.ILLEGAL_ARGS, "trade not offered to the viewer");
			JsonObject from = Rules.OtherPlayer(req, Json.Int(t["from_id"]));
			CheckGoods(req, from, t["send_items"]);
			CheckGoods(req, v, t["want_items"]);
			Rules.Settle(req, v);
			JsonObject before = Rules.Snapshot(v);
			HandOver(req, from, v, t["send_items"]);
			HandOver(req, v, from, t["want_items"]);
			req.Data.Trades.Remove(t);
			t["done_time"] = Json.Time(req.Now);
			req.Data.TradeLog.Add(t);
			return Rules.WithPlayer(req, new JsonObject { ["trade"] = TradeView(req, t) }, before);
		}

		// Withdraws (the maker) or turns down (the one offered) a trade.
		static JsonObject TradeCancel(Request req)
		{
			JsonObject t = OpenTrade(req, Json.Int(req.Args["trade_id"]));
			if (Json.Int(t["from_id"]) != req.ViewerId && Json.Int(t["to_id"]) != req.ViewerId) throw new ApiError(Status.ILLEGAL_ARGS, "not the viewer's trade");
			req.Data.Trades.Remove(t);
			return new JsonObject { ["trade_id"] = Json.Int(t["id"]) };
		}

		// The viewer's done trades, latest first.
		static JsonObject TradeLogGet(Request req)
		{
			IEnumerable<JsonObject> mine = Enumerable.Reverse(req.Data.TradeLog).Where(t => Json.Int(t["from_id"]) == req.ViewerId || Json.Int(t["to_id"]) == req.ViewerId);
			return new JsonObject { ["tradelog"] = Rules.ToArray(Rules.Page(mine, req).Select(t => (JsonNode)TradeView(req, t))) };
		}

		// ---- greetings ----

		// Greets another player with a comment (a platform text id); the viewer gets the data file's
		// gots points as gacha points for the first greeting of the day to that player only.
		static JsonObject GotsDo(Request req)
		{
			JsonObject v = req.Player;
			JsonObject o = Rules.OtherPlayer(req, Json.Int(req.Args["to_id"]));
			if (o == v) throw new ApiError(Status.ILLEGAL_USERID, "can't greet oneself");
			JsonObject given = (JsonObject)v["gots_given"];
			string key = Json.Int(o["id"]).ToString();
			bool first = Json.Str(given[key]) != Rules.Today(req);
			Rules.Settle(req, v);
			JsonObject before = Rules.Snapshot(v);
			given[key] = Rules.Today(req);
			Rules.Array(o, "gots").Insert(0, new JsonObject { ["from_id"] = req.ViewerId, ["comment"] = Json.Str(req.Args["comment_id"]) ?? "", ["c_time"] = Json.Time(req.Now) });
			if (first) v["gatya_pt"] = Json.Int(v["gatya_pt"]) + Rules.Setting(req, "gots_point");
			return Rules.WithPlayer(req, new JsonObject(), before);
		}

		// The greetings a player got, latest first.
		static JsonObject GotsListGet(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			JsonArray all = Rules.Array(p, "gots");
			JsonArray list = new JsonArray();
			foreach (JsonObject g in Rules.Page(Rules.Objects(all), req)) {
				JsonObject from = Rules.Player(req, Json.Int(g["from_id"]));
				if (from == null) continue;
				list.Add(new JsonObject { ["player"] = Rules.PlayerView(req, from), ["comment"] = Json.Str(g["comment"]), ["c_time"] = g["c_time"].DeepClone() });
			}
			return new JsonObject { ["gots_list"] = list, ["total"] = all.Count };
		}

		// ---- ranking ----

		static JsonArray Rankers(Request req, List<JsonObject> ranking, int start, int count)
		{
			JsonArray a = new JsonArray();
			for (int i = start; i < ranking.Count && (count <= 0 || i < start + count); i++) {
				a.Add(new JsonObject {
					["player"] = Rules.PlayerView(req, ranking[i]), ["rank"] = i + 1,
					["value"] = Json.Int(ranking[i]["bp_weekly"]), ["bp_level"] = Json.Int(ranking[i]["bp_level"]),
				});
			}
			return a;
		}

		// This week's ranking of one BpLevel, by ranking points got this week.
		static JsonObject RankListGet(Request req)
		{
			List<JsonObject> ranking = Rules.Ranking(req, Json.Int(req.Args["bp_level"]));
			int offset = Math.Max(0, Json.Int(req.Args["offset"]));
			int limit = Json.Int(req.Args["limit"]);
			return new JsonObject {
				["rankers"] = Rankers(req, ranking, offset, limit),
				["next"] = limit > 0 && offset + limit < ranking.Count,
				["update"] = Json.Time(req.Now),
			};
		}

		// The ranking around a player: from prev places above them, limit long.
		static JsonObject RankVicinityGet(Request req)
		{
			JsonObject p = Rules.TargetPlayer(req, "user_id");
			int bpLevel = Json.Int(p["bp_level"]);
			List<JsonObject> ranking = Rules.Ranking(req, bpLevel);
			int at = ranking.IndexOf(p);
			int start = Math.Max(0, at - Math.Max(0, Json.Int(req.Args["prev"])));
			int limit = Json.Int(req.Args["limit"]);
			return new JsonObject {
				["rankers"] = Rankers(req, ranking, start, limit),
				["next"] = limit > 0 && start + limit < ranking.Count,
				["update"] = Json.Time(req.Now),
				["offset"] = start,
				["found"] = at >= 0,
				["bp_level"] = bpLevel,
			};
		}
	}
}
