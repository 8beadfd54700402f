// Stand-in for the game's server: the table of paths LRServerAPI posts to, each answering from the account.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static class Handlers
	{
		static readonly Random rnd = new Random();
		const int GIFTBOX_POINT = 100, HEART_GIFT_POINT = 10;
		const int TROPHY_RANKING = 99;	// the theme id the client's trophy tab asks the ranking of
		// indexes in an end-of-game condition list, as InGameConditionParameters.GetEndCondition writes them
		internal const int COND_SCORE = 0, COND_DISTANCE = 1, COND_CHERRY = 2;
		internal const int COND_BOSS = 3, COND_CAPSULE = 21, COND_RAINBOW = 22, COND_GOLD = 23, COND_BLUEBERRY = 33, COND_NPC = 36, COND_BLOCK = 39, COND_COIN = 44, COND_COIN_OBJECT = 45, COND_SKILL = 58;

		public static readonly Dictionary<string, Func<Call, JsonObject>> Table = new Dictionary<string, Func<Call, JsonObject>>
		{
			["/api/login"] = Login,
			["/api/user/verify"] = c => { Token(c); return c.Set("serverTime", Account.Now); },
			["/api/user/set/character"] = c => { c.A.Runner = c.I("runner"); c.A.Second = c.I("second"); c.A.Third = c.I("third"); return c.Res; },
			["/api/user/set/theme"] = c => { c.A.Theme = c.I("themeId"); return c.Res; },
			["/api/user/message/set"] = c => { c.A.Sendable = c.B("sendable"); return c.Res; },
			["/api/user/message/get"] = c => c.Set("sendable", Program.FindByMemberNo(c.S("target"))?.Sendable ?? false),
			["/api/user/state"] = LobbyState,
			["/api/game/gameinfo"] = GameInfo,
			["/api/game/start"] = c => GameStart(c, true),
			["/api/tutorial/game/start"] = c => GameStart(c, false),
			["/api/game/gameDataUpdate"] = GameResult,
			["/api/tutorial/game/update"] = c => { c.A.Tutorials = c.Ints(c.Req["ts"]); return GameResult(c); },
			["/api/tutorial/updateState"] = c => { c.A.Tutorials = c.Ints(c.Req["tutorialStates"]); return c.Set("tutorialStates", Ints(c.A.Tutorials)); },
			["/api/tutorial/InGame"] = c => c.Set("account", c.A.Json()),
			["/api/item/ability/levelup"] = AbilityLevelUp,
			["/api/item/character/levelup"] = CharacterLevelUp,
			["/api/item/purchase"] = PurchaseItem,
			["/api/item/openTheme"] = c => { int no = c.I("gameId"); Has(c.A.Themes.ContainsKey(no) && c.A.Trophy >= Master.Unlock("THEME", no)); c.A.Themes[no] = false; return c.Set("theme", c.A.ThemeJson(no)); },
			["/api/item/purchase/openItemSlot"] = OpenItemSlot,
			["/api/item/cooltimeItem"] = CoolTimeItem,
			["/api/item/sell/materials"] = SellMaterials,
			["/api/item/getCurrency"] = c => new JsonObject { ["result"] = 0, ["paidRuby"] = c.A.PRuby, ["freeRuby"] = c.A.FRuby, ["paidCoin"] = c.A.PCoin, ["freeCoin"] = c.A.FCoin, ["paidHeart"] = c.A.PHeart, ["freeHeart"] = c.A.FHeart, ["paidKey"] = c.A.PKey, ["freeKey"] = c.A.FKey },
			["/api/gameData/getGameRanking"] = Ranking,
			["/api/gameData/userDetail"] = UserDetail,
			["/api/reward/prevWeekScore"] = PrevWeek,
			["/api/reward/episode"] = EpisodeReward,
			["/api/friend/getFriendList"] = c => { c.Set("heartCooltime", Master.Config("heart_cooltime", 3600)); return c.Set("friendList", Others(c.A, false)); },
			["/api/friend/getInviteList"] = c => { c.Set("todayInvite", c.A.TodayInvite); c.Set("totalInvite", c.A.TotalInvite); return c.Set("notGameFriendList", LineFriends(c.A)); },
			["/api/friend/inviteFriend"] = InviteFriend,
			["/api/message/sendHeart"] = SendHeart,
			// the request keeps who asked, to whom the answer's heart goes
			["/api/message/sendRequestHeart"] = c => { JsonObject m = Message("HEART_REQUEST", c.A.Name, null, 0, 0); m["senderMid"] = c.A.Mid; Program.FindByMemberNo(c.S("receiver"))?.Messages.Add(m); return c.Set("requestTime", Account.Now); },
			["/api/message/list"] = c => c.Set("messageList", new JsonArray(c.A.Messages.Select(m => m.DeepClone()).ToArray())),
			["/api/message/receive"] = Receive,
			["/api/message/receiveAll"] = Receive,
			["/api/message/sendTimeline"] = c => Share(c, "timeline_gift_point"),
			["/api/message/sendLineMessage"] = c => Share(c, "line_message_gift_point"),
			["/api/gacha/point/run"] = GiftBox,
			["/api/gacha/character/run"] = CharacterGacha,
			["/api/gacha/material/run"] = MaterialGacha,
			["/api/ruby/purchaseByRuby"] = PurchaseByRuby,
			["/api/quest/daily/list"] = c => c.Set("questList", Quests(c.A, "DAILY")),
			["/api/quest/challenge/list"] = c => c.Set("questList", Quests(c.A, "CHALLENGE")),
			["/api/quest/receiveReward"] = QuestReward,
			["/api/party/open"] = c => { c.A.PartyClose = Account.Now + 3600000L; c.A.PartyPoints.Clear(); return c.Set("partyClose", c.A.PartyClose); },
			["/api/party/request/list"] = c => { c.Set("count", c.A.PartyRequests.Count); return c.Set("friends", new JsonArray(Others(c.A, false).Select(f => { JsonObject o = f.AsObject().DeepClone().AsObject(); o["send"] = c.A.PartyRequests.Contains((string)o["memberNo"]); return (JsonNode)o; }).ToArray())); },
			["/api/party/request/send"] = PartyRequest,
			["/api/party/info"] = c => PartyInfo(c, false),
			["/api/party/game/reset"] = c => PartyInfo(c, true),
			["/api/party/friend"] = c => c.Set("friend", new JsonArray(Program.All.Where(o => o != c.A && o.PartyClose > Account.Now).Select(o => (JsonNode)Party(o, c.A)).ToArray())),
			["/api/party/reward"] = PartyReward,
			["/api/party/gift"] = PartyGift,
			["/api/party/game/start"] = PartyStart,
			["/api/party/game/update"] = PartyResult,
			["/api/stage/game/start"] = StageStart,
			["/api/stage/game/update"] = StageResult,
			["/api/stage/chapter/open"] = c => { int id = c.I("chapterId"); Has(c.A.Chaps.ContainsKey(id) && c.A.Trophy >= Master.Unlock("STAGE", id)); c.A.Chaps[id][0] = Math.Max(1, c.A.Chaps[id][0]); return c.Set("chap", c.A.Chap(id)); },
			["/api/stage/chapter/reward"] = ChapterReward,
			// no attendance event runs here (the daily login reward goes to the message box)
			// weekly attendance: the day's reward is the REWARD_LOGIN message sent at the first login of the day
			// answered once a day (the client asks at every lobby entry of the day); later its events are null
			["/api/event/dailylogin"] = c => { bool first = c.A.AttendDay != Today(); c.A.AttendDay = Today(); c.Set("events", !first ? null : new JsonArray(Master.Rows("select * from attendance_reward order by point").Select(r => (JsonNode)new JsonObject { ["point"] = Master.Int(r, "point"), ["itemId"] = Master.Int(r, "reward_item"), ["amount"] = Master.Int(r, "reward_amount"), ["category"] = Master.Str(r, "reward_category") }).ToArray())); c.Set("point", Math.Min(7, c.A.LoginDays)); c.Set("from", WeekStart()); return c.Set("to", WeekStart() + 7 * 86400000L); },
			["/api/event/daily/badge"] = c => { if (!c.A.BadgeToday) throw new Fail(Code.ALREADY_DONE); c.A.BadgeToday = false; c.A.Messages.Add(Message("DAILY_BADGE_REWARD", "LINE RUSH", "CURRENCY", 110002, Master.Config("daily_badge_coin", 0))); return c.Res; },
			["/api/event/beginner/refill"] = c => { c.A.FHeart = Math.Max(c.A.FHeart, c.A.Heart.Max - c.A.PHeart); return c.Set("currency", c.A.Currency()); },
			["/api/event/free/start"] = c => { c.A.GameToken = Guid.NewGuid().ToString("N"); c.Set("gametip", ""); return c.Set("gameToken", c.A.GameToken); },
			["/api/event/free/update"] = Events.FreeUpdate,
			["/api/event/action/reward"] = Events.ActionReward,
			["/api/event/competition/reward"] = Events.ContestReward,
			["/api/purchase/reserve"] = c => { Has(Master.Str(Master.Shop(c.S("productId")), "pay_type") == "CASH"); return c.Set("orderId", "stand-in-" + Guid.NewGuid().ToString("N")); },
			// no paid receipt ever reaches this stand-in: a real-money purchase is refused, nothing granted
			["/api/purchase/currency"] = c => throw new Fail(Code.LINE_PLATFORM_PURCHASE_CONFIRM_ERROR),
			// debug cheats (/api/temp/*) are not served
			["/api/temp/bonusruby"] = Refuse, ["/api/temp/fillcharacter"] = Refuse, ["/api/temp/filltreasure"] = Refuse,
			["/api/temp/levelUp"] = Refuse, ["/api/temp/openTheme"] = Refuse, ["/api/temp/tutorial"] = Refuse,
		};

		static JsonObject Refuse(Call c)
		{
			throw new Fail(Code.FAIL);
		}

		internal static void Has(bool ok)
		{
			if (!ok) throw new Fail(Code.VALIDATE_FAIL);
		}

		static JsonArray Ints(IEnumerable<int> list)
		{
			return new JsonArray(list.Select(i => (JsonNode)i).ToArray());
		}

		internal static int Cond(List<int> cond, int index)
		{
			return cond != null && cond.Count > index ? Math.Max(0, cond[index]) : 0;
		}

		static string Today()
		{
			return Account.Today.ToString("yyyy-MM-dd");
		}

		static long WeekStart()
		{
			DateTime d = Account.Today;
			d = d.AddDays(-(((int)d.DayOfWeek + 6) % 7));
			return new DateTimeOffset(d).ToUnixTimeMilliseconds();
		}

		static string PayKind(Call c, string name)
		{
			string p = c.S(name) ?? "";
			switch (p)
			{
				case "RUBY": case "1001": case "PAID_RUBY": case "110000": case "FREE_RUBY": case "110001": return "RUBY";
				case "GIFT_POINT": case "110005": return "GIFT_POINT";
				default: return "COIN";
			}
		}

		internal static JsonObject RowReward(Dictionary<string, object> row, string category, string item, string amount)
		{
			return Reward(Master.Str(row, category) ?? "CURRENCY", Master.Int(row, item), Master.Int(row, amount));
		}

		static Dictionary<string, object> Gacha(string type)
		{
			return Master.First("select * from gacha_info where gacha_type = '" + (type ?? "").Replace("'", "") + "'");
		}

		// pays a gacha with its ticket when the player has one, else with its price
		static void PayGacha(Account a, Dictionary<string, object> g)
		{
			switch (Master.Int(g, "ticket_id"))
			{
				case 111011: if (a.NormalGacha > 0) { a.NormalGacha--; return; } break;
				case 111010: if (a.PremiumGacha > 0) { a.PremiumGacha--; return; } break;
				case 111012: if (a.MaterialGacha > 0) { a.MaterialGacha--; return; } break;
			}
			string pay = Master.Str(g, "pay_type");
			if (pay != "FREE") a.Pay(pay == "RUBY" ? "RUBY" : "COIN", Master.Int(g, "price"));
		}

		static JsonObject Reward(string category, int itemId, int amount)
		{
			return new JsonObject { ["category"] = category, ["itemId"] = itemId, ["amount"] = amount };
		}

		internal static JsonObject Message(string type, string sender, string category, int itemId, int amount)
		{
			return new JsonObject
			{
				["messageKey"] = Guid.NewGuid().ToString("N"), ["messageType"] = type, ["senderName"] = sender, ["content"] = "",
				["reward"] = category == null ? null : Reward(category, itemId, amount),
				["expiredFormat"] = Account.Now + 30L * 86400000L,
			};
		}

		static void Token(Call c)
		{
			if (string.IsNullOrEmpty(c.S("accessToken")) && string.IsNullOrEmpty(c.S("mid")))
			{
				throw new Fail(Code.LINE_PLATFORM_USER_VERIFY_FAIL);
			}
		}

		static JsonObject Login(Call c)
		{
			Token(c);
			// a LINE login carries tokens only: the LINE platform stand-in says whose they are (its access token begins
			// with the member id, else the member is LINERUSH_MID)
			string mid = c.S("mid");
			string token = c.S("accessToken") ?? "";
			if (string.IsNullOrEmpty(mid) && token.LastIndexOf('.') > 0) mid = token.Substring(0, token.LastIndexOf('.'));
			if (string.IsNullOrEmpty(mid))
			{
				mid = Environment.GetEnvironmentVariable("LINERUSH_MID");
				if (string.IsNullOrEmpty(mid)) mid = "u0001";
			}
			bool join = Program.Find(mid) == null;
			Account a = Program.Open(mid);
			a.Session = Guid.NewGuid().ToString("N");
			a.RefillAll();
			string today = Today();
			string week = WeekStart().ToString();
			bool firstToday = a.LastLoginDay != today;
			// the week's first login shows last week's result, if the player played then; its reward goes to the mailbox
			long last = WeekStart() - 7 * 86400000L;
			bool firstWeek = a.LastWeek != null && a.LastWeek != week && a.WeekScores.ContainsKey(last);
			JsonObject weekReward = firstWeek ? WeekReward(WeekRank(a, last)) : null;
			if (weekReward != null) a.Messages.Add(Message("WEEKLY_REWARD_SEND", "LINE RUSH", (string)weekReward["category"], (int)weekReward["itemId"], (int)weekReward["amount"]));
			a.Language = (c.S("acceptLanguage") ?? "").ToUpperInvariant();
			if (firstToday)
			{
				a.TodayInvite = 0;
				a.TodaySendHeart = 0;
				a.BadgeToday = true;
				a.LoginDays = a.LastWeek == week ? a.LoginDays + 1 : 1;
				Dictionary<string, object> day = Master.First("select * from attendance_reward where point = " + Math.Min(7, a.LoginDays));
				a.Messages.Add(Message("REWARD_LOGIN", "LINE RUSH", Master.Str(day, "reward_category"), Master.Int(day, "reward_item"), Master.Int(day, "reward_amount")));
			}
			a.LastLoginDay = today;
			a.LastWeek = week;
			c.Res["mid"] = a.Mid;
			c.Res["memberNo"] = a.MemberNo;
			c.Res["sessionToken"] = a.Session;
			c.Res["serverID"] = 1;
			c.Res["serverTime"] = Account.Now;
			c.Res["join"] = join;
			c.Res["friend"] = Program.All.Count() - 1;
			c.Res["badgeRewardToday"] = a.BadgeToday;
			c.Res["firstWeekLogin"] = firstWeek;
			c.Res["firstLoginToday"] = firstToday;
			c.Res["receiveDailyLogin"] = a.AttendDay != today;
			c.Res["lineMessageReceive"] = a.Sendable;
			c.Res["lastLoginDate"] = today;
			c.Res["cooltimeSecond"] = a.Heart.Interval;
			c.Res["events"] = Events.Actions(a);
			return c.Set("account", a.Json());
		}

		static JsonObject LobbyState(Call c)
		{
			Account a = c.A;
			c.Set("state", new JsonObject { ["partyClose"] = a.PartyClose, ["opend"] = a.PartyClose > Account.Now, ["messageCnt"] = 0, ["reward"] = a.PartyClose > 0 && (a.PartyClose <= Account.Now || a.PartyPoints.Values.Sum() >= PartyGoal(a)) });
			c.Set("count", new JsonObject
			{
				["cQuestCnt"] = QuestCount(a, "CHALLENGE"), ["dQuestCnt"] = QuestCount(a, "DAILY"), ["unreadCnt"] = a.Messages.Count,
				["todayInvite"] = a.TodayInvite, ["totalInvite"] = a.TotalInvite, ["todaySendHeart"] = a.TodaySendHeart,
			});
			return c.Set("currency", a.Currency());
		}

		static JsonObject GameInfo(Call c)
		{
			Account a = c.A;
			JsonArray levels = new JsonArray();
			foreach (Dictionary<string, object> row in Master.Rows("select * from user_level order by level"))
			{
				levels.Add(new JsonObject { ["level"] = Master.Int(row, "level"), ["exp"] = Master.Int(row, "exp"), ["rewards"] = new JsonArray(RowReward(row, "reward_category", "reward_item", "reward_amount")) });
			}
			JsonArray shopList = new JsonArray();
			foreach (Dictionary<string, object> row in Master.Rows("select * from shop_product"))
			{
				shopList.Add(new JsonObject
				{
					["type"] = Master.Str(row, "product_type"), ["price"] = Master.Int(row, "price"),
					["reward"] = RowReward(row, "reward_category", "reward_item", "reward_amount"), ["oldAmount"] = Master.Int(row, "old_amount"), ["bonus"] = Master.Int(row, "bonus"),
					["billing"] = Master.Str(row, "billing"),
				});
			}
			c.Res["runner"] = a.Runner;
			c.Res["second"] = a.Second;
			c.Res["third"] = a.Third;
			c.Res["theme"] = a.Theme;
			c.Res["premiumCharacterGacha"] = Master.Int(Gacha("PREMIUM"), "price");
			c.Res["normalCharacterGacha"] = Master.Int(Gacha("NORMAL"), "price");
			c.Res["materialGacha"] = Master.Int(Gacha("MATERIAL"), "price");
			c.Res["secondSlot"] = Master.Config("second_slot_price", 50);
			c.Res["thirdSlot"] = Master.Config("third_slot_price", 100);
			c.Res["heartCoolTime"] = Account.CoolItem(a.Heart);
			c.Res["keyCoolTime"] = Account.CoolItem(a.Key);
			c.Res["ptCoolTime"] = Account.CoolItem(a.Ticket);
			c.Res["cools"] = a.Cools();
			c.Res["everyCharacterItems"] = new JsonArray();
			c.Res["userLevelList"] = levels;
			c.Res["shopInfoList"] = shopList;
			c.Res["tutorials"] = Ints(a.Tutorials);
			c.Res["tNoti"] = Events.Notices(a, "TEXT");
			c.Res["iNoti"] = Events.Notices(a, "IMAGE");
			c.Res["wRewards"] = new JsonArray(Master.Rows("select * from weekly_reward order by rank_min").Select(r => (JsonNode)new JsonObject { ["itemId"] = Master.Int(r, "reward_item"), ["amount"] = Master.Int(r, "reward_amount") }).ToArray());
			c.Res["events"] = Events.Game();
			c.Res["free"] = Events.Free(a);
			c.Res["gEvent"] = Events.Gacha();
			c.Res["cpEvent"] = Events.Contest(a, null);
			c.Res["weeklyRanking"] = WeekStart() + 7 * 86400000L;
			return c.Set("partyClose", a.PartyClose);
		}

		// Pays the entry (heart, key or none) and the boosts the player picked: one from stock, or bought with coins
		// at the master price; the coins are checked before anything is spent
		static JsonObject Start(Call c, string pay, JsonNode boosts)
		{
			Account a = c.A;
			List<int> ids = c.Ints(boosts);
			int coins = 0;
			Dictionary<int, int> stock = new Dictionary<int, int>(a.Boosts);
			foreach (int id in ids)
			{
				if (stock.GetValueOrDefault(id) > 0) stock[id]--;
				else coins += Master.Product(id, 0, "GAME_MONEY");
			}
			if (a.PCoin + a.FCoin < coins) throw new Fail(Code.INSUFFICIENT_GAME_MONEY);
			if (pay != null) a.Pay(pay, 1);
			a.Pay("COIN", coins);
			JsonArray used = new JsonArray();
			foreach (int id in ids)
			{
				a.Boosts[id] = stock.GetValueOrDefault(id);
				used.Add(new JsonObject { ["itemId"] = id, ["amount"] = a.Boosts[id] });
			}
			a.GameToken = Guid.NewGuid().ToString("N");
			c.Res["boosts"] = used;
			c.Res["gameToken"] = a.GameToken;
			c.Res["gameTips"] = "";
			c.Res["cools"] = a.Cools();
			return c.Set("currency", a.Currency());
		}

		static JsonObject GameStart(Call c, bool heart)
		{
			return Start(c, heart ? "HEART" : null, c.Req["itemIds"]);
		}

		static int Rank(Account a)
		{
			return 1 + Program.All.Count(o => o != a && o.BestScore > a.BestScore);
		}

		// a revive during the run (the client then sends the run after it as regc): a revive ticket, else the revive's ruby price;
		// the first one is the revive tutorial's gift, which ends that tutorial (LRTutorialType.INGAME_TUTORIAL_REVIVE; the answer's ts)
		static void Revive(Call c)
		{
			const int TUTORIAL_REVIVE = 4;
			if (c.Req["regc"] == null) return;
			if (c.A.Tutorials[TUTORIAL_REVIVE] == 0) { c.A.Tutorials[TUTORIAL_REVIVE] = 1; return; }
			if (c.A.ReviveTicket > 0) { c.A.ReviveTicket--; return; }
			c.A.Pay("RUBY", Master.Int(Master.Shop(Events.GameOn("REVIVE_SALE") ? "REVIVE_TICKET_RUBY_SALE" : "REVIVE_TICKET_RUBY"), "price"));
		}

		static JsonObject GameResult(Call c)
		{
			Revive(c);
			Account a = c.A;
			// the whole run: every runner's row and the revive's, as the result screen adds them up
			int score = Sum(c, COND_SCORE), distance = Sum(c, COND_DISTANCE), cherry = Sum(c, COND_CHERRY);
			int preRank = Rank(a);
			int exp = distance / 10;
			int oldLevel = a.Level;
			a.Exp += exp;
			a.FCoin += Sum(c, COND_COIN);
			a.Games++;
			RunQuests(c);
			JsonArray rewards = new JsonArray();
			foreach (Dictionary<string, object> row in Master.Rows(string.Format("select * from user_level where level > {0} and exp <= {1} order by level", oldLevel, a.Exp)))
			{
				a.Level = Master.Int(row, "level");
				JsonObject r = RowReward(row, "reward_category", "reward_item", "reward_amount");
				a.Give((string)r["category"], (int)r["itemId"], (int)r["amount"]);
				rewards.Add(r);
			}
			if (score > a.BestScore)
			{
				a.BestScore = score;
				a.BestTheme = c.I("gameId");
			}
			a.WeekScores[WeekStart()] = Math.Max(a.WeekScores.GetValueOrDefault(WeekStart()), score);
			a.BestDistance = Math.Max(a.BestDistance, distance);
			a.BestCherry = Math.Max(a.BestCherry, cherry);
			// episode mission progress the game reports
			foreach (JsonNode m in c.Req["missions"] as JsonArray ?? new JsonArray())
			{
				int id = (int?)m?["missionId"] ?? 0;
				if (!a.Missions.Values.Any(l => l.Contains(id))) continue;
				a.MissionPoint[id] = Math.Max(a.MissionPoint.GetValueOrDefault(id), (int?)m["point"] ?? 0);
				if ((((bool?)m["complete"] ?? false) || a.MissionPoint[id] >= Master.MissionPoint(id)) && a.MissionDone.Add(id)) Quest(a, "TUTORIAL_MISSION", 1);
			}
			int postRank = Rank(a);
			Account passed = Program.All.Where(o => o != a && o.BestScore <= a.BestScore && Rank(o) == postRank + 1).FirstOrDefault();
			c.Res["exp"] = exp;
			c.Res["level"] = a.Level;
			c.Res["levelUped"] = a.Level > oldLevel;
			c.Res["rewards"] = rewards;
			c.Res["currency"] = a.Currency();
			c.Res["cools"] = a.Cools();
			c.Res["ticket"] = a.TicketJson();
			// the states the client keeps (it sets them with /api/tutorial/updateState); only the tutorial run sends its own
			c.Res["ts"] = c.Req["ts"] == null ? null : Ints(a.Tutorials);
			c.Res["cpEvent"] = Events.Contest(a, c.Req["eventItems"] as JsonArray);
			c.Res["bScore"] = (int)a.BestScore;
			c.Res["bDistance"] = a.BestDistance;
			c.Res["bCherry"] = a.BestCherry;
			c.Res["bTheme"] = a.BestTheme;
			c.Res["theme"] = a.Themes.ContainsKey(c.I("gameId")) ? a.ThemeJson(c.I("gameId")) : null;
			c.Res["preRanking"] = preRank;
			c.Res["postRanking"] = postRank;
			c.Res["me"] = a.Ranking(postRank);
			c.Res["target"] = passed == null ? null : passed.Ranking(postRank + 1);
			// a new party when party time is unlocked and none of the player's is open or waiting for its reward to be taken
			c.Res["openParty"] = a.Level >= Master.Config("party_unlock_level", 9) && a.PartyClose == 0;
			c.Res["nCRewards"] = Capsules(c, COND_CAPSULE);
			c.Res["rCRewards"] = Capsules(c, COND_RAINBOW);
			return c.Set("gCRewards", Capsules(c, COND_GOLD));
		}

		static JsonObject AbilityLevelUp(Call c)
		{
			int id = c.I("itemId");
			Has(c.A.Effects.ContainsKey(id));
			int level = c.A.Effects[id];
			Dictionary<string, object> row = Master.First(string.Format("select * from user_effect_info where item_id = {0} and level = {1}", id, level + 1));
			Has(row != null || Master.UserEffects().Count == 0);
			string kind = PayKind(c, "payType");
			c.A.Pay(kind, Master.Product(id, level, kind == "RUBY" ? "RUBY" : "GAME_MONEY"));
			c.A.Effects[id] = level + 1;
			c.Set("ability", c.A.Effect(id));
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject CharacterLevelUp(Call c)
		{
			int id = c.I("itemId");
			Has(c.A.Chars.ContainsKey(id) && c.A.Chars[id][2] > 0);
			int level = c.A.Chars[id][0];
			Dictionary<string, object> row = Master.First(string.Format("select * from character_level_info where item_id = {0} and level = {1}", id, level));
			Has(row != null);
			JsonArray mats = new JsonArray();
			for (int i = 0; i < 4; i++)
			{
				int mat = Master.Int(row, "material" + i), need = Master.Int(row, "amount" + i);
				if (mat <= 0 || need <= 0) continue;
				if (c.A.Materials.GetValueOrDefault(mat) < need) throw new Fail(Code.INSUFFICIENT_ITEM);
			}
			c.A.Pay("COIN", Master.Int(row, "amount"));
			for (int i = 0; i < 4; i++)
			{
				int mat = Master.Int(row, "material" + i), need = Master.Int(row, "amount" + i);
				if (mat <= 0 || need <= 0) continue;
				c.A.Materials[mat] -= need;
				mats.Add(new JsonObject { ["itemId"] = mat, ["amount"] = c.A.Materials[mat] });
			}
			c.A.Chars[id][0] = level + 1;
			c.Set("character", c.A.Char(id));
			c.Set("materials", mats);
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject PurchaseItem(Call c)
		{
			Account a = c.A;
			string kind = PayKind(c, "payType");
			switch (c.I("itemId"))
			{
				case 110005: a.Pay(kind, kind == "RUBY" ? 1 : 500); a.PKey += 1; break;
				case 110003: a.Pay(kind, kind == "RUBY" ? 1 : 500); a.PHeart += 1; break;
				case 110006: a.Pay(kind, kind == "RUBY" ? 3 : 1000); a.PartyTicket += 1; break;
				default: throw new Fail(Code.VALIDATE_FAIL);
			}
			return c.Set("currency", a.Currency());
		}

		static JsonObject OpenItemSlot(Call c)
		{
			int seq = c.I("seq");
			// relay slot 1 is the second runner, slot 2 the third (MUCommonOpenSlotPop)
			Has(seq == 1 || seq == 2);
			if (seq == 1 && c.A.Second < 0) { c.A.Pay("RUBY", Master.Config("second_slot_price", 50)); c.A.Second = 0; }
			if (seq == 2 && c.A.Third < 0) { c.A.Pay("RUBY", Master.Config("third_slot_price", 100)); c.A.Third = 0; }
			c.Set("runner", c.A.Runner);
			c.Set("second", c.A.Second);
			c.Set("third", c.A.Third);
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject CoolTimeItem(Call c)
		{
			bool key = c.I("itemId") == 110005;
			JsonObject cool = key ? c.A.Cool(c.A.Key, c.A.PKey, c.A.FKey) : c.A.Cool(c.A.Heart, c.A.PHeart, c.A.FHeart);
			c.Set("serverTime", Account.Now);
			c.Set("cooltimeSecond", cool["date"].DeepClone());
			c.Set("paid", cool["paid"].DeepClone());
			c.Set("free", cool["free"].DeepClone());
			return c.Set("add", cool["add"].DeepClone());
		}

		static JsonObject SellMaterials(Call c)
		{
			int id = c.I("itemId"), amount = c.I("amount");
			if (amount <= 0 || c.A.Materials.GetValueOrDefault(id) < amount) throw new Fail(Code.INSUFFICIENT_ITEM);
			c.A.Materials[id] -= amount;
			c.A.FCoin += amount * Master.Int(Master.First("select sell from material_info where item_id = " + id), "sell");
			c.Set("material", new JsonObject { ["itemId"] = id, ["amount"] = c.A.Materials[id] });
			return c.Set("currency", c.A.Currency());
		}

		// the other players stand in for LINE friends; the ranking lists the player too, by best score or by trophies,
		// with the time of a heart sent to each within the cool time
		static JsonArray Others(Account me, bool withMe, bool trophy = false)
		{
			int rank = 0;
			long cool = Master.Config("heart_cooltime", 3600) * 1000L;
			return new JsonArray(Program.All.OrderByDescending(o => trophy ? o.Trophy : o.BestScore).Select(o =>
			{
				JsonObject r = o.Ranking(++rank);
				if (trophy) r["score"] = o.Trophy;
				long sent = me.HeartSent.GetValueOrDefault(o.MemberNo);
				r["registTime"] = sent + cool > Account.Now ? sent : 0;
				return (JsonNode)r;
			}).Where(r => withMe || (string)r["mid"] != me.Mid).ToArray());
		}

		// the member's LINE friends who don't play, as the LINE platform lists them (LINERUSH_LINE_FRIENDS); one invite
		// each, the ones still to invite first
		static JsonArray LineFriends(Account a)
		{
			string[] mids = (Environment.GetEnvironmentVariable("LINERUSH_LINE_FRIENDS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			return new JsonArray(mids.Where(m => Program.Find(m) == null).OrderBy(m => a.Invited.Contains(m)).Select(m => (JsonNode)new JsonObject { ["mid"] = m, ["name"] = m, ["imageUrl"] = "", ["sendPossible"] = !a.Invited.Contains(m) }).ToArray());
		}

		static JsonObject Ranking(Call c)
		{
			c.Set("rankingResetRemainTime", (WeekStart() + 7 * 86400000L - Account.Now) / 1000);
			c.Set("heartCooltime", Master.Config("heart_cooltime", 3600));
			c.Set("todayInvite", c.A.TodayInvite);
			return c.Set("rankingList", Others(c.A, true, c.I("themeId") == TROPHY_RANKING));
		}

		static JsonObject UserDetail(Call c)
		{
			Account o = Program.FindByMemberNo(c.S("friendMemberNo"));
			Has(o != null);
			return c.Set("userDetail", new JsonObject
			{
				["name"] = o.Name, ["level"] = o.Level, ["trophy"] = o.Trophy, ["bestScore"] = o.BestScore, ["bestDistance"] = o.BestDistance,
				["bestCherry"] = o.BestCherry, ["bestTheme"] = o.BestTheme, ["runner"] = o.Runner, ["imageUrl"] = "",
				["characters"] = new JsonArray(o.Chars.Keys.Where(id => o.Chars[id][2] > 0).Select(id => (JsonNode)o.Char(id)).ToArray()),
			});
		}

		static JsonObject EpisodeReward(Call c)
		{
			int theme = c.I("themeId"), mission = c.I("missionId");
			List<int> missions = c.A.Missions.GetValueOrDefault(theme);
			Has(missions != null && missions.Contains(mission) && c.A.MissionDone.Contains(mission));
			int next = Master.NextMission(mission);
			if (next > 0) missions[missions.IndexOf(mission)] = next;
			c.A.Trophy += 1;
			c.A.ThemeTrophy[theme] = c.A.ThemeTrophy.GetValueOrDefault(theme) + 1;
			Quest(c.A, "TUTORIAL_TROPHY", 1);
			c.Set("exp", null);
			c.Set("theme", c.A.ThemeJson(theme));
			return c.Set("currency", c.A.Currency());
		}

		// quest progress by category: a sum over games (ACCUMULATE) or the best of one game (ONCE); the daily ones start anew each day
		static int QuestPoint(Account a, Dictionary<string, object> row)
		{
			NewQuestDay(a);
			return Math.Min(Master.Int(row, "point"), a.QuestPoints.GetValueOrDefault(Master.Int(row, "quest_id")));
		}

		static void NewQuestDay(Account a)
		{
			string today = Today();
			if (a.QuestDay != today)
			{
				foreach (int id in Master.Ids("select quest_id from quest_info where quest_type = 'DAILY'"))
				{
					a.QuestPoints.Remove(id);
					a.QuestDone.Remove(id);
				}
				a.QuestDay = today;
			}
		}

		static void Quest(Account a, string category, int value)
		{
			NewQuestDay(a);
			foreach (Dictionary<string, object> row in Master.Rows("select * from quest_info where quest_category = '" + category + "'"))
			{
				int id = Master.Int(row, "quest_id");
				a.QuestPoints[id] = Master.Str(row, "quest_method") == "ONCE" ? Math.Max(a.QuestPoints.GetValueOrDefault(id), value) : a.QuestPoints.GetValueOrDefault(id) + value;
			}
		}

		// what a run counts for: games, Kurus, bosses, skills, cherries, meters
		static void RunQuests(Call c)
		{
			Quest(c.A, "TUTORIAL_BASIC", 1);
			Quest(c.A, "TUTORIAL_NPC", Sum(c, COND_NPC));
			Quest(c.A, "TUTORIAL_BOSS", Sum(c, COND_BOSS));
			Quest(c.A, "TUTORIAL_ACTIVE", Sum(c, COND_SKILL));
			Quest(c.A, "TUTORIAL_DAILY", Sum(c, COND_CHERRY));
			Quest(c.A, "TUTORIAL_CHALLENGE", Sum(c, COND_DISTANCE));
		}

		// a value of a run's result: the rows of egc (one per runner, or a single row) and the revive's regc
		internal static int Sum(Call c, int index)
		{
			JsonArray egc = c.Req["egc"] as JsonArray;
			List<JsonNode> rows = egc != null && egc.Any(e => e is JsonArray) ? egc.ToList() : new List<JsonNode> { egc };
			rows.Add(c.Req["regc"]);
			return rows.Sum(r => Cond(c.Ints(r), index));
		}

		// the capsules of a kind a run caught, each a treasure of the run's theme (material_info get type THEME = 0)
		static JsonArray Capsules(Call c, int index)
		{
			int theme = c.I("gameId");
			List<int> pool = Master.Ids(string.Format("select item_id from material_info where (get01_type = 0 and get01 = {0}) or (get02_type = 0 and get02 = {0}) or (get03_type = 0 and get03 = {0})", theme));
			JsonArray got = new JsonArray();
			for (int i = Sum(c, index); i > 0 && pool.Count > 0; i--)
			{
				int id = pool[rnd.Next(pool.Count)];
				c.A.Give("MATERIAL", id, 1);
				got.Add(Capsule(c.A, "MATERIAL", id));
			}
			return got;
		}

		// what a capsule held, as LRCapsuleReward names it (the material's new amount, or the currency)
		static JsonObject Capsule(Account a, string category, int itemId)
		{
			return category == "MATERIAL" ? new JsonObject { ["material"] = new JsonObject { ["itemId"] = itemId, ["amount"] = a.Materials[itemId] } } : new JsonObject { ["currency"] = a.Currency() };
		}

		static JsonArray Quests(Account a, string type)
		{
			JsonArray list = new JsonArray();
			foreach (Dictionary<string, object> row in Master.Rows("select * from quest_info where quest_type = '" + type + "'"))
			{
				int id = Master.Int(row, "quest_id");
				list.Add(new JsonObject { ["questId"] = id, ["point"] = QuestPoint(a, row), ["receive"] = a.QuestDone.Contains(id), ["rewards"] = new JsonArray(RowReward(row, "reward_category", "reward_item", "reward_amount")) });
			}
			return list;
		}

		static int QuestCount(Account a, string type)
		{
			return Master.Rows("select * from quest_info where quest_type = '" + type + "'").Count(r => !a.QuestDone.Contains(Master.Int(r, "quest_id")) && QuestPoint(a, r) >= Master.Int(r, "point"));
		}

		static JsonObject QuestReward(Call c)
		{
			foreach (int id in c.Ints(c.Req["completeQuestIds"]))
			{
				Dictionary<string, object> row = Master.First("select * from quest_info where quest_id = " + id);
				if (row == null || QuestPoint(c.A, row) < Master.Int(row, "point")) throw new Fail(Code.VALIDATE_FAIL);
				if (!c.A.QuestDone.Add(id)) throw new Fail(Code.ALREADY_DONE);
				c.A.Give(Master.Str(row, "reward_category"), Master.Int(row, "reward_item"), Master.Int(row, "reward_amount"));
			}
			return c.Set("currency", c.A.Currency());
		}

		// an invite of a listed LINE friend, within the day's and the total limits; its hearts (twice while an invite
		// event runs) and the gift at a count of invites (invite_reward) go to the mailbox
		static JsonObject InviteFriend(Call c)
		{
			if (c.A.TodayInvite >= Master.Config("invite_day_max", 30)) throw new Fail(Code.TODAY_INVITE_COUNT_FULL);
			if (c.A.TotalInvite >= Master.Config("invite_total_max", 1000)) throw new Fail(Code.INVITE_COUNT_FULL);
			string mid = c.S("friendMid");
			Has(LineFriends(c.A).Any(f => (string)f["mid"] == mid && (bool)f["sendPossible"]));
			c.A.Invited.Add(mid);
			c.A.TodayInvite++;
			c.A.TotalInvite++;
			c.A.GiftPoint += HEART_GIFT_POINT;
			c.A.Messages.Add(Message("REWARD_INVITE", "LINE RUSH", "CURRENCY", 110003, Master.Config("invite_heart", 1) * (Events.GameOn("INVITE_EVENT") ? 2 : 1)));
			Dictionary<string, object> gift = Master.First("select * from invite_reward where total = " + c.A.TotalInvite);
			if (gift != null) c.A.Messages.Add(Message("REWARD_INVITE", "LINE RUSH", Master.Str(gift, "reward_category"), Master.Int(gift, "reward_item"), Master.Int(gift, "reward_amount")));
			c.Set("todayInvite", c.A.TodayInvite);
			c.Set("totalInvite", c.A.TotalInvite);
			c.Set("totalPoint", c.A.GiftPoint);
			c.Set("addPoint", HEART_GIFT_POINT);
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject SendHeart(Call c)
		{
			Account to = Program.FindByMemberNo(c.S("receiver"));
			Has(to != null && to != c.A);
			// one heart a friend per cool time, and no more a day than the game says (MURankingScoreItem: 50)
			if (c.A.HeartSent.GetValueOrDefault(to.MemberNo) + Master.Config("heart_cooltime", 3600) * 1000L > Account.Now) throw new Fail(Code.MESSAGE_COOL_TIME_INVALID);
			if (c.A.TodaySendHeart >= Master.Config("heart_send_day_max", 50)) throw new Fail(Code.VALIDATE_FAIL);
			c.A.HeartSent[to.MemberNo] = Account.Now;
			if (to.Sendable) to.Messages.Add(Message("HEART_SEND", c.A.Name, "CURRENCY", 110003, 1));
			c.A.TodaySendHeart++;
			c.A.GiftPoint += HEART_GIFT_POINT;
			c.Res["result"] = !to.Sendable ? Code.MESSAGE_RECEIVE_BLOCKED : 0;
			c.Set("registTime", c.A.HeartSent[to.MemberNo]);
			c.Set("addPoint", HEART_GIFT_POINT);
			c.Set("totalPoint", c.A.GiftPoint);
			return c.Set("todaySendHeart", c.A.TodaySendHeart);
		}

		static JsonObject Receive(Call c)
		{
			string key = c.S("messageKey");
			List<JsonObject> take = c.A.Messages.Where(m => string.IsNullOrEmpty(key) || (string)m["messageKey"] == key).ToList();
			if (take.Count == 0) throw new Fail(Code.ALREADY_DONE);
			foreach (JsonObject m in take)
			{
				JsonObject r = m["reward"] as JsonObject;
				if (r != null) c.A.Give((string)r["category"], (int)r["itemId"], (int)r["amount"]);
				// an answered heart request sends its asker a heart
				if ((string)m["messageType"] == "HEART_REQUEST") Program.Find((string)m["senderMid"])?.Messages.Add(Message("HEART_REPRESENT", c.A.Name, "CURRENCY", 110003, 1));
				c.A.Messages.Remove(m);
			}
			return c.Set("account", c.A.Json());
		}

		// gift points for a share on the LINE timeline or a LINE message, as the master data gives them
		static JsonObject Share(Call c, string config)
		{
			int point = Master.Config(config, 0);
			c.A.GiftPoint += point;
			return c.Set("point", point);
		}

		// last week's rank among the players who played that week, the score and the rank's reward (weekly_reward)
		static JsonObject PrevWeek(Call c)
		{
			long start = WeekStart() - 7 * 86400000L;
			int rank = WeekRank(c.A, start);
			c.Set("rank", rank);
			c.Set("score", c.A.WeekScores.GetValueOrDefault(start));
			c.Set("start", start);
			c.Set("end", WeekStart());
			c.Set("reward", WeekReward(rank));
			return c.Set("currency", c.A.Currency());
		}

		static int WeekRank(Account a, long week)
		{
			return a.WeekScores.ContainsKey(week) ? 1 + Program.All.Count(o => o.WeekScores.GetValueOrDefault(week) > a.WeekScores[week]) : 0;
		}

		static JsonObject WeekReward(int rank)
		{
			Dictionary<string, object> row = Master.First(string.Format("select * from weekly_reward where rank_min <= {0} and rank_max >= {0}", rank));
			return row == null ? null : RowReward(row, "reward_category", "reward_item", "reward_amount");
		}

		static JsonObject GiftBox(Call c)
		{
			c.A.Pay("GIFT_POINT", GIFTBOX_POINT);
			List<int> mats = c.A.Materials.Keys.ToList();
			JsonObject reward = mats.Count > 0 && rnd.Next(2) == 0 ? Reward("MATERIAL", mats[rnd.Next(mats.Count)], 1) : Reward("CURRENCY", 110002, 500);
			c.A.Give((string)reward["category"], (int)reward["itemId"], (int)reward["amount"]);
			c.Set("reward", reward);
			return c.Set("account", c.A.Json());
		}

		static JsonObject CharacterGacha(Call c)
		{
			Account a = c.A;
			Dictionary<string, object> g = Gacha(c.S("gachaType")) ?? Gacha("NORMAL");
			Has(g != null);
			Dictionary<string, object> item = Master.Draw(Master.Str(g, "gacha_type"), "CHARACTER", rnd);
			Has(item != null && a.Chars.ContainsKey(Master.Int(item, "item_id")));
			PayGacha(a, g);
			int pick = Master.Int(item, "item_id");
			if (a.Chars[pick][2] > 0) a.SkillUp(pick);
			a.Chars[pick][2] = 1;
			c.Set("character", a.Char(pick));
			c.Set("gt", a.TicketJson());
			c.Set("events", Events.Stamp(a, Master.Str(g, "gacha_type") + "_GACHA_COUPON"));
			return c.Set("currency", a.Currency());
		}

		static JsonObject MaterialGacha(Call c)
		{
			Account a = c.A;
			Dictionary<string, object> g = Gacha("MATERIAL");
			Has(g != null);
			PayGacha(a, g);
			JsonArray got = new JsonArray();
			for (int i = 0; i < 3; i++)
			{
				Dictionary<string, object> item = Master.Draw("MATERIAL", "MATERIAL", rnd);
				if (item == null) break;
				int id = Master.Int(item, "item_id"), amount = Master.Int(item, "amount", 1);
				a.Materials[id] = a.Materials.GetValueOrDefault(id) + amount;
				got.Add(new JsonObject { ["itemId"] = id, ["amount"] = amount });
			}
			c.Set("materials", got);
			c.Set("gt", a.TicketJson());
			return c.Set("currency", a.Currency());
		}

		static JsonObject PurchaseByRuby(Call c)
		{
			Account a = c.A;
			string type = c.S("productNo");
			Dictionary<string, object> s = Master.Shop(type);
			// only ruby products: cash products go through LINE billing, never here
			if (s == null || Master.Str(s, "pay_type") != "RUBY") throw new Fail(Code.VALIDATE_FAIL);
			// unlimited hearts/keys are sold while their event runs, for the product's bonus minutes
			if (type.Contains("_UNLIMITED_")) Has(Events.GameOn(type.StartsWith("HEART") ? "UNLIMITED_HEART" : "UNLIMITED_KEY"));
			a.Pay("RUBY", Master.Int(s, "price"));
			int amount = Master.Int(s, "reward_amount");
			if (type.StartsWith("HEART_UNLIMITED")) a.Heart.UnlimitedUntil = Math.Max(a.Heart.UnlimitedUntil, Account.Now) + Master.Int(s, "bonus") * 60000L;
			else if (type.StartsWith("KEY_UNLIMITED")) a.Key.UnlimitedUntil = Math.Max(a.Key.UnlimitedUntil, Account.Now) + Master.Int(s, "bonus") * 60000L;
			else if (type.StartsWith("MYPARTY")) a.PartyClose = Account.Now + 3600000L;
			else if (type.StartsWith("REVIVE")) a.ReviveTicket += amount;
			else a.Give(Master.Str(s, "reward_category"), Master.Int(s, "reward_item"), amount);
			c.Set("cools", a.Cools());
			return c.Set("currency", a.Currency());
		}

		// an owner's party: its mission and goal by the owner's party level (party_info)
		static Dictionary<string, object> PartyRow(Account o)
		{
			return Master.First("select * from party_info where party_level = " + o.PartyLevel);
		}

		static int PartyGoal(Account o)
		{
			return Math.Max(1, Master.Int(PartyRow(o), "max_point", 1));
		}

		// the party as a player sees it: messageKey is the owner's request in the viewer's mailbox, if any
		static JsonObject Party(Account o, Account viewer)
		{
			JsonObject request = viewer.Messages.FirstOrDefault(m => (string)m["partyKey"] == o.Mid);
			return new JsonObject
			{
				["partyKey"] = o.Mid, ["maxPoint"] = PartyGoal(o), ["point"] = o.PartyPoints.Values.Sum(), ["createTime"] = o.PartyClose - 3600000L, ["closeTime"] = o.PartyClose,
				["category"] = Master.Str(PartyRow(o), "category"), ["themeId"] = o.Theme, ["partyLevel"] = o.PartyLevel, ["runner"] = o.Runner, ["userLevel"] = o.Level,
				["userName"] = o.Name, ["messageKey"] = request?["messageKey"]?.DeepClone(), ["img"] = "",
			};
		}

		// the points a party run adds to its mission, counted as the game counts them (InGameParameters' party score)
		static int PartyPoint(Call c, string category)
		{
			switch (category)
			{
				case "PARTY_DISTANCE": return Sum(c, COND_DISTANCE);
				case "PARTY_BLUEBERRY": return Sum(c, COND_BLUEBERRY);
				case "PARTY_NPC": return Sum(c, COND_NPC);
				case "PARTY_OBSTACLE": return Sum(c, COND_BLOCK);
				case "PARTY_COIN": return Sum(c, COND_COIN_OBJECT);
				default: return Sum(c, COND_CHERRY);
			}
		}

		static JsonObject PartyRequest(Call c)
		{
			Account to = Program.FindByMemberNo(c.S("friendNo"));
			int point = Master.Int(PartyRow(c.A), "gift_point");
			c.A.PartyRequests.Add(c.S("friendNo"));
			if (to != null)
			{
				JsonObject m = Message("REQUEST_MISSION_CLEAR_SEND", c.A.Name, null, 0, 0);
				m["partyKey"] = c.A.Mid;
				to.Messages.Add(m);
			}
			c.A.GiftPoint += point;
			return c.Set("point", point);
		}

		// the owner's thanks: gift points to each helper's mailbox
		static JsonObject PartyGift(Call c)
		{
			JsonArray mids = new JsonArray();
			foreach (JsonNode no in c.Req["members"] as JsonArray ?? new JsonArray())
			{
				Account to = Program.FindByMemberNo((string)no);
				if (to == null) continue;
				to.Messages.Add(Message("PARTY_GIFT", c.A.Name, "CURRENCY", 110004, Master.Int(PartyRow(c.A), "gift_point")));
				mids.Add(to.Mid);
			}
			return c.Set("mids", mids);
		}

		static JsonObject PartyInfo(Call c, bool reset)
		{
			if (reset) c.A.Pay("RUBY", Master.Int(Master.Shop("MYPARTY_TICKET_RUBY"), "price", 10));
			JsonObject me = null;
			// an ended party stays until its reward is taken
			if (c.A.PartyClose > 0)
			{
				me = Party(c.A, c.A);
				me["myParty"] = true;
				me["nextTime"] = 0;
				me["ownPoint"] = c.A.PartyPoints.GetValueOrDefault(c.A.Mid);
				int rank = 0;
				me["joinUser"] = new JsonArray(c.A.PartyPoints.Where(p => p.Key != c.A.Mid).OrderByDescending(p => p.Value).Select(p => (JsonNode)new JsonObject
				{
					["ranking"] = ++rank, ["point"] = p.Value, ["memberNo"] = Program.Find(p.Key).MemberNo, ["name"] = Program.Find(p.Key).Name,
					["level"] = Program.Find(p.Key).Level, ["characterId"] = Program.Find(p.Key).Runner, ["img"] = "",
				}).ToArray());
			}
			c.Set("me", me);
			c.Set("cools", c.A.Cools());
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject PartyReward(Call c)
		{
			Account owner = Program.Find(c.S("partyKey"));
			if (owner == null || owner.PartyClose == 0) throw new Fail(Code.CANNOT_FIND_PARTY_GAME_ROOM);
			// paid at the goal (the golden capsule) or, short of it, when the time is up (the regular one)
			bool complete = owner.PartyPoints.Values.Sum() >= PartyGoal(owner);
			Has(complete || owner.PartyClose <= Account.Now);
			JsonObject rw = RowReward(PartyRow(owner), complete ? "reward_category" : "fail_category", complete ? "reward_item" : "fail_item", complete ? "reward_amount" : "fail_amount");
			c.A.Give((string)rw["category"], (int)rw["itemId"], (int)rw["amount"]);
			c.Set("rw", rw);
			c.Set("reward", Capsule(c.A, (string)rw["category"], (int)rw["itemId"]));
			if (owner == c.A)
			{
				owner.PartyClose = 0;
				owner.PartyPoints.Clear();
				// a completed party opens the next level's mission
				if (complete && Master.First("select * from party_info where party_level = " + (owner.PartyLevel + 1)) != null) owner.PartyLevel++;
			}
			return c.Res;
		}

		static JsonObject PartyStart(Call c)
		{
			Account owner = Program.Find(c.S("partyKey"));
			if (owner == null) throw new Fail(Code.CANNOT_FIND_PARTY_GAME_ROOM);
			if (owner.PartyClose <= Account.Now) throw new Fail(Code.CANNOT_PLAY_PARTY_BY_TIME);
			// the owner runs the own party free (MUPartyTimeReadyPop); a friend's costs a party ticket
			JsonObject res = Start(c, owner == c.A ? null : "PARTY_TICKET", c.Req["itemId"]);
			c.A.Messages.RemoveAll(m => (string)m["partyKey"] == owner.Mid);
			return res;
		}

		static JsonObject PartyResult(Call c)
		{
			Revive(c);
			Account owner = Program.Find(c.S("partyKey"));
			if (owner == null) throw new Fail(Code.CANNOT_FIND_PARTY_GAME_ROOM);
			int point = PartyPoint(c, Master.Str(PartyRow(owner), "category")), coin = Sum(c, COND_COIN);
			owner.PartyPoints[c.A.Mid] = owner.PartyPoints.GetValueOrDefault(c.A.Mid) + point;
			// helping a friend's party pays coins and gift points
			bool helper = owner != c.A;
			int helpCoin = helper ? Master.Int(PartyRow(owner), "help_coin") : 0, gift = helper ? Master.Int(PartyRow(owner), "gift_point") : 0;
			c.A.FCoin += coin + helpCoin;
			c.A.GiftPoint += gift;
			RunQuests(c);
			c.Set("contributeCoin", helpCoin);
			c.Set("gainCoin", coin);
			// the run's share of the goal in hundredths of a percent, as the result screen shows it
			c.Set("contributeRate", Math.Min(10000, (int)(point * 10000L / PartyGoal(owner))));
			c.Set("giftPoint", gift);
			c.Set("ticket", c.A.TicketJson());
			c.Set("cools", c.A.Cools());
			return c.Set("currency", c.A.Currency());
		}

		static JsonObject StageStart(Call c)
		{
			int id = c.I("chapterId"), stage = c.I("stageId");
			Has(c.A.Chaps.ContainsKey(id) && c.A.Chaps[id][0] > 0);
			// a stage of the chapter that is open (up to the chapter's next one)
			Has(Master.Int(Master.First(string.Format("select seq from stage_info where stageId = {0} and chapter = {1}", stage, id)), "seq", int.MaxValue) <= c.A.Chaps[id][0]);
			c.Res["rps"] = 1.0;
			c.Res["point"] = 0;
			JsonObject res = Start(c, "KEY", c.Req["itemIds"]);
			c.A.StageRun = stage;
			return res;
		}

		static JsonObject StageResult(Call c)
		{
			Revive(c);
			int id = c.I("chapterId"), stage = c.I("stageId");
			Dictionary<string, object> info = Master.First(string.Format("select seq from stage_info where stageId = {0} and chapter = {1}", stage, id));
			// only the result of the stage that was started
			Has(c.A.Chaps.ContainsKey(id) && info != null && c.A.StageRun == stage);
			c.A.StageRun = 0;
			int[] chap = c.A.Chaps[id];
			c.A.FCoin += StageCoin(c.Req["egc"]) + StageCoin(c.Req["regc"]);
			int seq = Master.Int(info, "seq");
			if (c.B("success") && seq >= chap[0])
			{
				// the first clear: the stage's rewards and a trophy, and the next stage opens
				Dictionary<string, object> row = Master.First("select * from stage_reward where stageId = " + stage);
				for (int i = 0; i < 3; i++)
				{
					string n = "reward0" + i;
					if (Master.Int(row, n) > 0) c.A.Give(Master.Str(row, n + "Category"), Master.Int(row, n), Master.Int(row, n + "Amount"));
				}
				c.A.Trophy += 1;
				Quest(c.A, "TUTORIAL_TROPHY", 1);
				int stages = Master.Int(Master.First("select * from chapter_info where chapterId = " + id), "stageNum", 1);
				chap[0] = seq + 1;
				if (chap[0] > stages) chap[1] = 1;
			}
			else if (c.B("success"))
			{
				Dictionary<string, object> row = Master.First("select * from stage_replay_reward where stageId = " + stage);
				if (row != null) c.A.Give(Master.Str(row, "reward00Category"), Master.Int(row, "reward00"), Master.Int(row, "reward00Amount"));
			}
			c.Set("ticket", c.A.TicketJson());
			c.Set("cools", c.A.Cools());
			return c.Set("currency", c.A.Currency());
		}

		static int StageCoin(JsonNode condition)
		{
			return Math.Max(0, (int?)condition?["coin"] ?? 0);
		}

		static JsonObject ChapterReward(Call c)
		{
			int id = c.I("chapterId");
			Has(c.A.Chaps.ContainsKey(id));
			int[] chap = c.A.Chaps[id];
			if (chap[1] == 0) throw new Fail(Code.VALIDATE_FAIL);
			if (chap[2] > 0) throw new Fail(Code.ALREADY_DONE);
			chap[2] = 1;
			Dictionary<string, object> row = Master.First("select * from chapter_reward where chapterId = " + id);
			JsonObject reward = RowReward(row, "rewardCategory", "reward", "rewardAmount");
			c.A.Give((string)reward["category"], (int)reward["itemId"], (int)reward["amount"]);
			c.Set("reward", reward);
			c.Set("chap", c.A.Chap(id));
			return c.Set("currency", c.A.Currency());
		}
	}
}
