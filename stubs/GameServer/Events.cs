// Stand-in for the game's server: the events it runs, from the schedule in the master data (game_event, action_event,
// competition_event(_reward), gacha_event, free_event), with each player's progress kept in the account.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static class Events
	{
		// the rows of a table whose event runs today (the server's clock), with pStart/pEnd in UTC milliseconds
		static List<Dictionary<string, object>> Running(string table, string where = "")
		{
			string today = "'" + Account.Today.ToString("yyyy-MM-dd") + "'";
			return Master.Rows("select *, strftime('%s', start_date) * 1000 as pStart, strftime('%s', end_date) * 1000 as pEnd from " + table
				+ " where " + today + " >= start_date and " + today + " < end_date" + where);
		}

		static Dictionary<string, object> Running(string table, string idColumn, string id)
		{
			return Running(table, " and " + idColumn + " = '" + (id ?? "").Replace("'", "") + "'").FirstOrDefault();
		}

		static long Ms(Dictionary<string, object> row, string col)
		{
			return Convert.ToInt64(row[col]);
		}

		// a player's progress in an event: point, received (1 for an action event; a bit per step for the competition)
		static int[] State(Account a, string eventId)
		{
			if (!a.Events.ContainsKey(eventId)) a.Events[eventId] = new int[2];
			return a.Events[eventId];
		}

		public static JsonArray Game()
		{
			return new JsonArray(Running("game_event").Select(r => (JsonNode)new JsonObject
			{
				["category"] = Master.Str(r, "category"), ["value"] = Master.Int(r, "value"), ["pStart"] = Ms(r, "pStart"), ["pEnd"] = Ms(r, "pEnd"),
			}).ToArray());
		}

		public static bool GameOn(string category)
		{
			return Running("game_event", " and category = '" + category + "'").Count > 0;
		}

		public static JsonArray Gacha()
		{
			return new JsonArray(Running("gacha_event").Select(r => (JsonNode)new JsonObject { ["category"] = Master.Str(r, "category"), ["pStart"] = Ms(r, "pStart"), ["pEnd"] = Ms(r, "pEnd") }).ToArray());
		}

		// free trials of runners the player does not have, each once
		public static JsonArray Free(Account a)
		{
			return new JsonArray(Running("free_event").Where(r => !a.FreeUsed.Contains(Master.Str(r, "event_id")) && a.Chars.ContainsKey(Master.Int(r, "item_id")) && a.Chars[Master.Int(r, "item_id")][2] == 0)
				.Select(r => (JsonNode)new JsonObject { ["eventId"] = Master.Str(r, "event_id"), ["itemId"] = Master.Int(r, "item_id"), ["pStart"] = Ms(r, "pStart"), ["pEnd"] = Ms(r, "pEnd") }).ToArray());
		}

		public static JsonObject FreeUpdate(Call c)
		{
			string id = c.S("eventId");
			Handlers.Has(Free(c.A).Any(e => (string)e["eventId"] == id));
			c.A.FreeUsed.Add(id);
			c.A.FCoin += Handlers.Sum(c, Handlers.COND_COIN);
			c.Set("free", Free(c.A));
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject Action(Account a, Dictionary<string, object> r)
		{
			int[] s = State(a, Master.Str(r, "event_id"));
			int max = Master.Int(r, "max_point");
			return new JsonObject
			{
				["eventId"] = Master.Str(r, "event_id"), ["category"] = Master.Str(r, "category"), ["pStart"] = Ms(r, "pStart"), ["pEnd"] = Ms(r, "pEnd"),
				// a connection event is done once its reward is taken
				["partial"] = false, ["point"] = s[0], ["maxPoint"] = max, ["completeYn"] = Master.Str(r, "category") == "CONNECTION" ? s[1] > 0 : s[0] >= max, ["receiveRewardYn"] = s[1] > 0,
				["rewards"] = new JsonArray(Handlers.RowReward(r, "reward_category", "reward_item", "reward_amount")),
			};
		}

		public static JsonArray Actions(Account a)
		{
			return new JsonArray(Running("action_event").Select(r => (JsonNode)Action(a, r)).ToArray());
		}

		// a stamp on the running events of a category (a gacha coupon per draw), up to their max
		public static JsonArray Stamp(Account a, string category)
		{
			List<Dictionary<string, object>> rows = Running("action_event", " and category = '" + category + "'");
			foreach (Dictionary<string, object> r in rows)
			{
				int[] s = State(a, Master.Str(r, "event_id"));
				s[0] = Math.Min(s[0] + 1, Master.Int(r, "max_point"));
			}
			return new JsonArray(rows.Select(r => (JsonNode)Action(a, r)).ToArray());
		}

		// the reward of a completed action event: a gacha coupon's and a connection's go to the mailbox, others to the account
		public static JsonObject ActionReward(Call c)
		{
			Dictionary<string, object> r = Running("action_event", "event_id", c.S("eventId"));
			if (r == null) throw new Fail(Code.EVENT_REWARD_NOT_FOUND);
			int[] s = State(c.A, Master.Str(r, "event_id"));
			if (s[1] > 0) throw new Fail(Code.ALREADY_DONE);
			Handlers.Has(s[0] >= Master.Int(r, "max_point"));
			s[1] = 1;
			JsonArray rewards = new JsonArray();
			string cat = Master.Str(r, "reward_category");
			string kind = Master.Str(r, "category");
			if (kind.EndsWith("_GACHA_COUPON") || kind == "CONNECTION") c.A.Messages.Add(Handlers.Message(kind == "CONNECTION" ? "REWARD_CONNECTION_EVENT" : "EVENT_REWARD", "LINE RUSH", cat, Master.Int(r, "reward_item"), Master.Int(r, "reward_amount")));
			else
			{
				c.A.Give(cat, Master.Int(r, "reward_item"), Master.Int(r, "reward_amount"));
				rewards.Add(Handlers.RowReward(r, "reward_category", "reward_item", "reward_amount"));
			}
			c.Set("rewards", rewards);
			return c.Set("evt", Action(c.A, r));
		}

		// the running competition with the player's points; the event items a run reports count for it
		public static JsonObject Contest(Account a, JsonArray eventItems)
		{
			Dictionary<string, object> r = Running("competition_event").FirstOrDefault();
			if (r == null) return null;
			string id = Master.Str(r, "event_id");
			int[] s = State(a, id);
			foreach (JsonNode e in eventItems ?? new JsonArray())
			{
				if ((int?)e?["id"] == Master.Int(r, "item_id")) s[0] += Math.Max(0, (int?)e["amount"] ?? 0);
			}
			return new JsonObject
			{
				["eventId"] = id, ["category"] = Master.Str(r, "category"), ["charType"] = Master.Str(r, "char_type"), ["episode"] = Master.Str(r, "episode"),
				["pStart"] = Ms(r, "pStart"), ["pEnd"] = Ms(r, "pEnd"), ["userPoint"] = s[0],
				["detail"] = new JsonObject { ["itemId"] = Master.Int(r, "item_id"), ["rate"] = Master.Int(r, "rate") },
				["rewards"] = new JsonArray(Master.Rows("select * from competition_event_reward where event_id = '" + id + "' order by seq")
					.Select(w => (JsonNode)new JsonObject { ["target"] = Master.Int(w, "target"), ["received"] = (s[1] >> Master.Int(w, "seq") & 1) != 0 }).ToArray()),
			};
		}

		// the reward of a competition step (seq from 1) the player's points reached
		public static JsonObject ContestReward(Call c)
		{
			Dictionary<string, object> r = Running("competition_event", "event_id", c.S("eventId"));
			int seq = c.I("seq");
			Dictionary<string, object> w = r == null ? null : Master.First("select * from competition_event_reward where event_id = '" + Master.Str(r, "event_id") + "' and seq = " + seq);
			if (w == null) throw new Fail(Code.EVENT_REWARD_NOT_FOUND);
			int[] s = State(c.A, Master.Str(r, "event_id"));
			Handlers.Has(s[0] >= Master.Int(w, "target"));
			if ((s[1] >> seq & 1) != 0) throw new Fail(Code.ALREADY_DONE);
			s[1] |= 1 << seq;
			c.A.Give(Master.Str(w, "reward_category"), Master.Int(w, "reward_item"), Master.Int(w, "reward_amount"));
			c.Set("reward", Handlers.RowReward(w, "reward_category", "reward_item", "reward_amount"));
			return c.Set("evt", Contest(c.A, null));
		}

		// the notices running now (notice, notice_desc) of a kind, TEXT or IMAGE, in the player's language or else English
		public static JsonArray Notices(Account a, string kind)
		{
			return new JsonArray(Running("notice", " and kind = '" + kind + "'").Select(r =>
			{
				string id = Master.Str(r, "event_id");
				Dictionary<string, object> d = Master.First("select * from notice_desc where event_id = '" + id + "' and language in ('" + a.Language + "', 'EN') order by language = 'EN'");
				return (JsonNode)new JsonObject
				{
					["eventId"] = id, ["seq"] = Master.Int(r, "seq"), ["tag"] = Master.Str(r, "tag"), ["type"] = Master.Str(r, "char_type"),
					["startAt"] = Ms(r, "pStart"), ["endAt"] = Ms(r, "pEnd"), ["eventStartAt"] = Ms(r, "pStart"), ["eventEndAt"] = Ms(r, "pEnd"),
					["title"] = Master.Str(d, "title"), ["desc"] = Master.Str(d, "description"), ["imageUrl"] = Master.Str(r, "image_url"),
					["useShortcut"] = Master.Int(r, "use_shortcut") != 0,
				};
			}).ToArray());
		}
	}
}
