// Stand-in for the game's server: the small in-memory account kept per member id, and its JSON forms
// (LRServerAccount, LRCurrency, LRCooltime ...) named as the client's classes read them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public class Fail : Exception
	{
		public int Code;

		public Fail(int code) : base("result " + code)
		{
			Code = code;
		}
	}

	// ServerStatus.Code values the client handles
	public static class Code
	{
		public const int FAIL = -1;
		public const int ALREADY_DONE = 10000;
		public const int INVITE_COUNT_FULL = 10002;
		public const int TODAY_INVITE_COUNT_FULL = 10003;
		public const int MESSAGE_RECEIVE_BLOCKED = 10004;
		public const int LINE_PLATFORM_USER_VERIFY_FAIL = -20006;
		public const int LINE_PLATFORM_PURCHASE_CONFIRM_ERROR = -20010;
		public const int INSUFFICIENT_RUBY = -30000;
		public const int INSUFFICIENT_ITEM = -30001;
		public const int VALIDATE_FAIL = -30003;
		public const int HEART_EMPTY = -30005;
		public const int KEY_EMPTY = -30008;
		public const int INSUFFICIENT_GAME_MONEY = -30009;
		public const int INSUFFICIENT_GIFT_POINT = -31002;
		public const int MESSAGE_COOL_TIME_INVALID = -40000;
		public const int SESSION_FAIL = -60002;
		public const int INSUFFICIENT_FREE_GACHA_ITEM = -60004;
		public const int CANNOT_FIND_PARTY_GAME_ROOM = -61000;
		public const int CANNOT_PLAY_PARTY_BY_TIME = -61003;
		public const int EVENT_REWARD_NOT_FOUND = -70000;
	}

	// A currency unit that comes back with time (heart, key, party ticket)
	public class Regen
	{
		public string Type;
		public int ItemId;
		public int Max;
		public int Interval;
		public long From;
		public long UnlimitedUntil;
		public int Added;
	}

	public class Account
	{
		// the server's clock: UTC, moved ahead by the days written in the file LINERUSH_SERVER_CLOCK names (read at each request)
		public static long Offset;
		public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + Offset; } }
		public static DateTime Today { get { return DateTimeOffset.FromUnixTimeMilliseconds(Now).UtcDateTime.Date; } }

		public static void ReadClock()
		{
			string path = Environment.GetEnvironmentVariable("LINERUSH_SERVER_CLOCK");
			double days = 0;
			if (!string.IsNullOrEmpty(path) && File.Exists(path)) double.TryParse(File.ReadAllText(path).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out days);
			Offset = (long)(days * 86400000);
		}

		public string Mid, MemberNo, Name, Session, GameToken, LastLoginDay, LastWeek, AttendDay, Language = "EN";
		public int Exp, Level = 1, BestDistance, BestCherry, BestTheme = 1;
		public long BestScore;
		public int PCoin, FCoin = 3000, PRuby, FRuby = 10, PHeart, FHeart = 5, PKey, FKey = 5, GiftPoint, Trophy, PartyTicket = 3;
		public int PremiumGacha, NormalGacha, MaterialGacha, ReviveTicket;
		public int Runner, Second = -1, Third = -1, Theme = 1;
		public int TodayInvite, TotalInvite, TodaySendHeart;
		public int Games, LoginDays;
		public int StageRun, PartyLevel = 1;                                     // the stage started and not yet reported; the level of the next own party
		public string QuestDay;                                                  // the day the daily quests count for
		public Dictionary<int, int> QuestPoints = new Dictionary<int, int>();    // questId -> progress
		public Dictionary<int, int> ThemeTrophy = new Dictionary<int, int>();    // themeNo -> trophies of its missions
		public HashSet<int> QuestDone = new HashSet<int>();
		public HashSet<string> PartyRequests = new HashSet<string>();
		public Dictionary<string, int> PartyPoints = new Dictionary<string, int>();   // party players' mid -> points
		public bool Sendable = true, BadgeToday;
		public long PartyClose;
		public List<int> Tutorials = new List<int>(new int[70]);	// a new player's tutorial states: all READY (LRTutorialType.MAX)
		public Dictionary<int, int[]> Chars = new Dictionary<int, int[]>();      // itemId -> level, skillLevel, having, skill points
		public Dictionary<int, int> Materials = new Dictionary<int, int>();
		public Dictionary<int, int> Boosts = new Dictionary<int, int>();
		public Dictionary<int, int> Effects = new Dictionary<int, int>();        // itemId -> level
		public Dictionary<int, bool> Themes = new Dictionary<int, bool>();        // themeNo -> locked
		public Dictionary<int, List<int>> Missions = new Dictionary<int, List<int>>();
		public Dictionary<int, int> MissionPoint = new Dictionary<int, int>();
		public HashSet<int> MissionDone = new HashSet<int>();
		public Dictionary<int, int[]> Chaps = new Dictionary<int, int[]>();      // chapterId -> seq, done, received
		public List<JsonObject> Messages = new List<JsonObject>();
		public Dictionary<string, int[]> Events = new Dictionary<string, int[]>();  // eventId -> point, received
		public HashSet<string> FreeUsed = new HashSet<string>();
		public Dictionary<string, long> HeartSent = new Dictionary<string, long>();   // receiver's memberNo -> time of the last heart
		public HashSet<string> Invited = new HashSet<string>();                        // mids of the LINE friends invited
		public Dictionary<long, long> WeekScores = new Dictionary<long, long>();     // week's start -> best score of that week
		public Regen Heart = new Regen { Type = "HEART", ItemId = 110003, Max = 5, Interval = 600 };
		public Regen Key = new Regen { Type = "KEY", ItemId = 110005, Max = 5, Interval = 1800 };
		public Regen Ticket = new Regen { Type = "PARTY_TICKET", ItemId = 110006, Max = 3, Interval = 3600 };

		public Account(string mid, int seq)
		{
			Mid = mid;
			MemberNo = (100000 + seq).ToString();
			Name = mid;
			Heart.From = Key.From = Ticket.From = Now;
			foreach (Regen r in new Regen[] { Heart, Key, Ticket })
			{
				Dictionary<string, object> row = Master.First("select * from cooltime_info where type = '" + r.Type + "'");
				r.Max = Master.Int(row, "max_amount", r.Max);
				r.Interval = Master.Int(row, "time_interval", r.Interval);
			}
			List<int> chars = Master.Characters();
			foreach (int id in chars)
			{
				Chars[id] = new int[] { 1, 1, Chars.Count == 0 ? 1 : 0, 0 };
			}
			Runner = chars.Count > 0 ? chars[0] : 0;
			foreach (int id in Master.Materials())
			{
				Materials[id] = 0;
			}
			foreach (int id in Master.Boosts())
			{
				Boosts[id] = 0;
			}
			foreach (int id in Master.UserEffects())
			{
				Effects[id] = 1;
			}
			List<int> themes = Master.Themes();
			foreach (int no in themes)
			{
				Themes[no] = no != themes[0] && Master.Unlock("THEME", no) > Trophy;
				Missions[no] = Master.FirstMissions(no);
			}
			Theme = themes.Count > 0 ? themes[0] : 1;
			foreach (int id in Master.Chapters())
			{
				Chaps[id] = new int[] { Chaps.Count == 0 || Master.Unlock("STAGE", id) <= Trophy ? 1 : 0, 0, 0 };
			}
		}

		public int Heartn { get { return PHeart + FHeart; } }
		public int Keyn { get { return PKey + FKey; } }

		// Counts the units that came back since From, up to Max
		public void Refill(Regen r, ref int free, int paid)
		{
			long now = Now;
			r.Added = 0;
			if (paid + free >= r.Max)
			{
				r.From = now;
				return;
			}
			int n = (int)((now - r.From) / (r.Interval * 1000L));
			int add = Math.Min(n, r.Max - paid - free);
			free += add;
			r.Added = add;
			r.From = paid + free >= r.Max ? now : r.From + n * r.Interval * 1000L;
		}

		public void RefillAll()
		{
			Refill(Heart, ref FHeart, PHeart);
			Refill(Key, ref FKey, PKey);
			int pt = PartyTicket;
			Refill(Ticket, ref pt, 0);
			PartyTicket = pt;
		}

		// Spends paid units first, then free ones, as LRAccount does
		public static bool Take(ref int paid, ref int free, int amount)
		{
			if (amount <= 0)
			{
				return true;
			}
			if (paid + free < amount)
			{
				return false;
			}
			int p = Math.Min(paid, amount);
			paid -= p;
			free -= amount - p;
			return true;
		}

		public void Pay(string kind, int amount)
		{
			bool ok;
			int code;
			switch (kind)
			{
				case "RUBY": ok = Take(ref PRuby, ref FRuby, amount); code = Code.INSUFFICIENT_RUBY; break;
				case "COIN": ok = Take(ref PCoin, ref FCoin, amount); code = Code.INSUFFICIENT_GAME_MONEY; break;
				case "GIFT_POINT": int none = 0; ok = Take(ref none, ref GiftPoint, amount); code = Code.INSUFFICIENT_GIFT_POINT; break;
				case "PARTY_TICKET": int nil = 0; ok = Take(ref nil, ref PartyTicket, amount); code = Code.INSUFFICIENT_ITEM; break;
				case "HEART":
					if (Heart.UnlimitedUntil > Now) { return; }
					bool full = Heartn >= Heart.Max;
					ok = Take(ref PHeart, ref FHeart, amount); code = Code.HEART_EMPTY;
					if (ok && full && Heartn < Heart.Max) { Heart.From = Now; }
					break;
				case "KEY":
					if (Key.UnlimitedUntil > Now) { return; }
					bool kfull = Keyn >= Key.Max;
					ok = Take(ref PKey, ref FKey, amount); code = Code.KEY_EMPTY;
					if (ok && kfull && Keyn < Key.Max) { Key.From = Now; }
					break;
				default: throw new Fail(Code.VALIDATE_FAIL);
			}
			if (!ok)
			{
				throw new Fail(code);
			}
		}

		// Grants a reward by item category and id (the client's ItemCategory and currency item ids)
		public void Give(string category, int itemId, int amount)
		{
			switch (category)
			{
				case "CURRENCY":
					switch (itemId)
					{
						case 110001: FRuby += amount; break;
						case 110002: FCoin += amount; break;
						case 110003: FHeart += amount; break;
						case 110004: GiftPoint += amount; break;
						case 110005: FKey += amount; break;
						case 110006: PartyTicket += amount; break;
						default: FCoin += amount; break;
					}
					break;
				case "EFFECT": Boosts[itemId] = Boosts.GetValueOrDefault(itemId) + amount; break;
				case "MATERIAL": Materials[itemId] = Materials.GetValueOrDefault(itemId) + amount; break;
				case "TICKET":
					if (itemId == 111011) NormalGacha += amount;
					else if (itemId == 111010) PremiumGacha += amount;
					else if (itemId == 110008) ReviveTicket += amount;
					else MaterialGacha += amount;
					break;
				case "CHARACTER":
					if (Chars.ContainsKey(itemId)) Chars[itemId][2] = 1;
					break;
				case "EXP": Exp += amount; break;
			}
		}

		public JsonObject Currency()
		{
			return new JsonObject
			{
				["pCoin"] = PCoin, ["fCoin"] = FCoin, ["pRuby"] = PRuby, ["fRuby"] = FRuby,
				["pHeart"] = PHeart, ["fHeart"] = FHeart, ["pKey"] = PKey, ["fKey"] = FKey,
				["gp"] = GiftPoint, ["pt"] = PartyTicket, ["trophy"] = Trophy,
			};
		}

		public JsonObject TicketJson()
		{
			return new JsonObject { ["nGacha"] = NormalGacha, ["pGacha"] = PremiumGacha, ["mGacha"] = MaterialGacha, ["rTicket"] = ReviveTicket };
		}

		public JsonObject Cool(Regen r, int paid, int free)
		{
			return new JsonObject
			{
				["type"] = r.Type, ["itemId"] = r.ItemId, ["paid"] = paid, ["free"] = free, ["add"] = r.Added,
				["date"] = paid + free < r.Max ? r.From + r.Interval * 1000L : 0,
			};
		}

		public JsonArray Cools()
		{
			long now = Now;
			return new JsonArray(
				Cool(Heart, PHeart, FHeart), Cool(Ticket, 0, PartyTicket), Cool(Key, PKey, FKey),
				new JsonObject { ["type"] = "UNLIMITED_HEART", ["date"] = Heart.UnlimitedUntil > now ? Heart.UnlimitedUntil : 0 },
				new JsonObject { ["type"] = "UNLIMITED_KEY", ["date"] = Key.UnlimitedUntil > now ? Key.UnlimitedUntil : 0 });
		}

		public static JsonObject CoolItem(Regen r)
		{
			return new JsonObject { ["itemId"] = r.ItemId, ["maxAmount"] = r.Max, ["timeInterval"] = r.Interval };
		}

		public JsonObject Char(int id)
		{
			int[] c = Chars[id];
			return new JsonObject { ["itemId"] = id, ["level"] = c[0], ["skillLevel"] = c[1], ["having"] = c[2] > 0, ["skillExp"] = c[3] };
		}

		// a drawn duplicate adds its grade's first step of skill points (character_skillup level 2); the skill level
		// is the highest whose points are reached, both capped at the character's max_skillup
		public void SkillUp(int id)
		{
			Dictionary<string, object> info = Master.First("select grade, max_skillup from character_info where item_id = " + id);
			int grade = Master.Int(info, "grade"), max = Master.Int(info, "max_skillup", 1);
			string points = "select skillpoint from character_skillup where grade = " + grade + " and level = ";
			int[] c = Chars[id];
			c[3] = Math.Min(c[3] + Master.Int(Master.First(points + 2), "skillpoint"), Master.Int(Master.First(points + max), "skillpoint"));
			c[1] = Master.Int(Master.First(string.Format("select max(level) as level from character_skillup where grade = {0} and level <= {1} and skillpoint <= {2}", grade, max, c[3])), "level", 1);
		}

		// an upgrade's level and its top level (user_effect_info)
		public JsonObject Effect(int id)
		{
			return new JsonObject { ["itemId"] = id, ["level"] = Effects[id], ["maxLevel"] = Master.Int(Master.First("select max(level) as level from user_effect_info where item_id = " + id), "level") };
		}

		public JsonObject ThemeJson(int no)
		{
			JsonArray missions = new JsonArray();
			foreach (int id in Missions.GetValueOrDefault(no) ?? new List<int>())
			{
				missions.Add(new JsonObject
				{
					["missionId"] = id, ["themeId"] = no, ["point"] = MissionPoint.GetValueOrDefault(id),
					["maxPoint"] = Master.MissionPoint(id), ["complete"] = MissionDone.Contains(id),
					// the reward EpisodeReward grants: one trophy
					["rewards"] = new JsonArray(new JsonObject { ["category"] = "CURRENCY", ["itemId"] = 112000, ["amount"] = 1 }),
				});
			}
			// each mission of the theme gives a trophy: trophy/totalTrophy count those taken, missionCount/missionTotalCount those completed
			List<int> all = Master.Ids("select mission_id from episode_mission_info where theme_id = " + no);
			// ratePerSecond: the theme's energy use per second (theme_info.rps), which the run drains
			return new JsonObject { ["themeNo"] = no, ["locked"] = Themes[no], ["visible"] = true, ["bestScore"] = BestTheme == no ? BestScore : 0,
				["ratePerSecond"] = Convert.ToDouble(Master.First("select rps from theme_info where theme_no = " + no)["rps"]), ["missions"] = missions,
				["trophy"] = ThemeTrophy.GetValueOrDefault(no), ["totalTrophy"] = all.Count, ["missionCount"] = all.Count(MissionDone.Contains), ["missionTotalCount"] = all.Count };
		}

		public JsonObject Chap(int id)
		{
			int[] c = Chaps[id];
			return new JsonObject { ["chapterId"] = id, ["seq"] = c[0], ["done"] = c[1] > 0, ["received"] = c[2] > 0, ["visible"] = true };
		}

		public static JsonArray Items(Dictionary<int, int> d, string amountName)
		{
			return new JsonArray(d.Select(kv => (JsonNode)new JsonObject { ["itemId"] = kv.Key, [amountName] = kv.Value }).ToArray());
		}

		public JsonObject Ranking(int rank)
		{
			return new JsonObject
			{
				["mid"] = Mid, ["memberNo"] = MemberNo, ["name"] = Name, ["imageUrl"] = "", ["rank"] = rank,
				["score"] = BestScore, ["level"] = Level, ["tc"] = Trophy, ["themeId"] = BestTheme, ["bestDistance"] = BestDistance,
				["bestCherry"] = BestCherry, ["first"] = Runner, ["second"] = Second, ["third"] = Third, ["sendPossible"] = true,
			};
		}

		public JsonObject Json()
		{
			JsonObject o = new JsonObject
			{
				["name"] = Name, ["exp"] = Exp, ["level"] = Level, ["bestChaIds"] = new JsonArray(Runner),
				["bestScore"] = BestScore, ["bestDistance"] = BestDistance, ["bestCherry"] = BestCherry, ["bestTheme"] = BestTheme,
				["pCoin"] = PCoin, ["fCoin"] = FCoin, ["pRuby"] = PRuby, ["fRuby"] = FRuby, ["pHeart"] = PHeart, ["fHeart"] = FHeart,
				["pKey"] = PKey, ["fKey"] = FKey, ["giftPoint"] = GiftPoint, ["trophy"] = Trophy, ["partyTicket"] = PartyTicket,
				["premiumGacha"] = PremiumGacha, ["normalGacha"] = NormalGacha, ["materialGacha"] = MaterialGacha, ["reviveTicket"] = ReviveTicket,
				["imageUrl"] = "", ["unreadMessageCnt"] = Messages.Count, ["cQuestCnt"] = 0, ["dQuestCnt"] = 0,
				["todayInvite"] = TodayInvite, ["totalInvite"] = TotalInvite, ["todaySendHeart"] = TodaySendHeart,
			};
			o["characters"] = new JsonArray(Chars.Keys.Select(id => (JsonNode)Char(id)).ToArray());
			o["boostItems"] = Items(Boosts, "amount");
			o["materials"] = Items(Materials, "amount");
			o["userEffects"] = new JsonArray(Effects.Keys.Select(id => (JsonNode)Effect(id)).ToArray());
			o["themes"] = new JsonArray(Themes.Keys.Select(no => (JsonNode)ThemeJson(no)).ToArray());
			o["chaps"] = new JsonArray(Chaps.Keys.Select(id => (JsonNode)Chap(id)).ToArray());
			return o;
		}
	}
}
