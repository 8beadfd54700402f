using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameTest;

// Menu jobs of the lobby (settings, profile, mailbox, quests, ranking, party time, events), run through the
// popups' own click handlers against the server stand-in. Each test logs in its own member ids.
public class LobbyMenuTests
{
	static T Shown<T>() where T : UEPopup
	{
		T pop = null;
		Until(() => (pop = UnityEngine.Object.FindObjectOfType<T>()) != null && pop.CompleteShow, typeof(T).Name);
		return pop;
	}

	[Fact]
	public void SettingsShowPurchaseInfoAndSoundSwitchTurnsMusicOff()
	{
		Login("mb-setting");
		MUSettingPop.ShowPop();
		Shown<MUSettingPop>();
		Click("SettingPop(Clone)/Body/PurchaseInfoButton");
		Shown<MUSettingPurchaseInfoPop>();
		Assert.Equal(GameInfoManager.GetAccount().coin.ToString("n0"), Engine.FindByPath("SettingPurchaseInfoPop(Clone)/Body/CoinFree").GetComponent<Text>().text);

		bool before = MUPreference.GetBool(LRPreferType.BGM);
		Click("SettingPop(Clone)/Body/Bgm");
		Assert.Equal(!before, MUPreference.GetBool(LRPreferType.BGM));
		Assert.Equal(!before, SoundManager.Instance.IsMusicPlay);
	}

	[Fact]
	public void MailboxReceivesTheLoginRewardIntoTheAccount()
	{
		Login("mb-mail");
		int coin = GameInfoManager.GetAccount().coin;
		MUMessagePop.ShowPop();
		Shown<MUMessagePop>();
		Click("MessagePop(Clone)/Body/List/Content/MessageItem(Clone)/GetButton");
		Until(() => GameInfoManager.GetAccount().coin == coin + 100, "the login reward");
		Assert.True(Engine.FindByPath("MessagePop(Clone)/Body/List/Content/MessageItem(Clone)/Done").activeSelf);
	}

	[Fact]
	public void MailboxRefusesAHeartWhileHeartsAreFull()
	{
		Login("mb-heart-sender");
		string sender = LRServerAPI.memberNumber;
		Login("mb-heart-full");
		string receiver = LRServerAPI.memberNumber;
		Login("mb-heart-sender");
		bool sent = false;
		LRServerAPI.SendHeart(receiver, "mb-heart-full", r => sent = true);
		Until(() => sent, "the heart");
		Login("mb-heart-full");
		int heart = GameInfoManager.GetAccount().heart;
		Assert.True(heart >= GameInfoManager.HeartCooltimeItem.maxAmount);
		MUMessagePop.ShowPop();
		MUMessagePop pop = Shown<MUMessagePop>();
		foreach (MUMessageItem item in pop.GetComponentsInChildren<MUMessageItem>())
			if (item.Message.reward.itemId == 110003)
				item.OnClickAccept();
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MUCommonToast>());
		Frames(1f);
		Assert.Equal(heart, GameInfoManager.GetAccount().heart);
	}

	// A run reported to the server as the game's result screen does (no score unless given).
	static void PlayOneGame(int score = 0, System.Collections.Generic.List<LREpisodeMission> missions = null)
	{
		bool done = false;
		LRServerAPI.StartGame((int)GameInfoManager.ThemeNo, new System.Collections.Generic.List<int>(), s =>
			LRServerAPI.GameResult((int)GameInfoManager.ThemeNo, new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<System.Collections.Generic.List<int>> { new System.Collections.Generic.List<int> { score } },
				null, missions, null, r => done = true));
		Until(() => done, "the run's result");
	}

	[Fact]
	public void DailyQuestClaimPaysTheRewardAndLowersTheCount()
	{
		Login("mb-quest");
		for (int i = 0; i < 3; i++)
			PlayOneGame();
		GameInfoManager.SetDailyQuestCount(1);
		int coin = GameInfoManager.GetAccount().coin;
		MUDailyMissionsPop.ShowPop();
		MUDailyMissionsPop pop = Shown<MUDailyMissionsPop>();
		MUChallengePopItem done = null;
		foreach (MUChallengePopItem item in pop.GetComponentsInChildren<MUChallengePopItem>())
			if (item.Quest.questId == 1)
				done = item;
		Assert.True(done.transform.Find("GetButton").gameObject.activeSelf);
		Click("DailyMissionsPop(Clone)/Body/List/Content/" + done.name + "/GetButton");
		Shown<MUCommonRewardsPop>();
		Assert.Equal(coin + 500, GameInfoManager.GetAccount().coin);
		Assert.Equal(0, GameInfoManager.GetDailyQuestCount());
	}

	[Fact]
	public void ProfileBadgeRewardGoesToTheMailbox()
	{
		Login("mb-badge");
		// the server grants it once a day; the client hides it at the first badge (no trophy yet), so open it as a later badge would
		GameInfoManager.BadgeRewardToday = true;
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_FRIST_BADGE_REWARD);
		int unread = GameInfoManager.GetUnReadMessageCount();
		MUMyProfilePop.ShowPop();
		Shown<MUMyProfilePop>();
		Click("MyProfilePop(Clone)/Body/BadgeButton");
		Shown<MUCommonPopup>();
		Assert.False(GameInfoManager.BadgeRewardToday);
		Assert.Equal(unread + 1, GameInfoManager.GetUnReadMessageCount());
		Assert.False(Engine.FindByPath("MyProfilePop(Clone)/Body/BadgeButton/RewardMark").activeSelf);
		bool listed = false;
		LRServerAPI.GetMessageList(r => listed = r.messageList.Exists(m => m.messageType == ReceiveMessageType.DAILY_BADGE_REWARD));
		Until(() => listed, "the badge reward message");
	}

	[Fact]
	public void RankingSendHeartReachesTheFriendsMailbox()
	{
		Login("mb-rank-friend");
		PlayOneGame(3000000);	// a best score that the list's first rows show
		Login("mb-rank");
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_RANKING_POP);
		MURankingPop.ShowPop();
		Shown<MUCommonPopup>();
		Click("CommonPop(Clone)/Body/OkaySingleButton");
		MURankingScoreItem friend = ScoreRow("mb-rank-friend");
		friend.OnClickSendHeart();
		Shown<MUCommonPopupSendHeart>();
		Click("CommonSendHeartPop(Clone)/Body/OkayDualButton");
		Until(() => friend.RankingFriend.registTime > 0, "the sent heart");
		Assert.False(friend.transform.Find("SendButton").gameObject.activeSelf);
		Login("mb-rank-friend");
		bool got = false;
		LRServerAPI.GetMessageList(r => got = r.messageList.Exists(m => m.messageType == ReceiveMessageType.HEART_SEND));
		Until(() => got, "the heart message");
	}

	[Fact]
	public void InvitesStopAtTheDailyLimit()
	{
		Login("mb-invite");
		int answered = 0;
		foreach (string friend in LineFriends("line-friend-", 31))
			LRServerAPI.InviteFriend(friend, r => answered++);
		Until(() => answered == 30 && UnityEngine.Object.FindObjectOfType<MUCommonPopup>() != null, "the invite limit");
		Assert.Equal(30, GameInfoManager.GetAccount().todayInvite);
	}

	// The logged-in player's own party, as the lobby opens it (/api/party/open).
	static void OpenMyParty()
	{
		bool opened = false;
		LRServerAPI.OpenParty(r => opened = true);
		Until(() => opened, "the party");
	}

	[Fact]
	public void PartyTimeShowsMyPartyAndAsksAFriendForHelp()
	{
		Login("mb-party-friend");
		Login("mb-party");
		OpenMyParty();
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_PARTYTIME_MYPARTY);
		MUPartyTimePop.ShowPop(MUPartyTimeTabType.MY);
		Shown<MUPartyTimePop>();
		Assert.True(Engine.FindByPath("PartyTimePop(Clone)/Body/MyContent/Enabled").activeInHierarchy);
		Click("PartyTimePop(Clone)/Body/MyContent/Enabled/Buttons/RequestButton");
		MUPartyTimeRequestPop request = Shown<MUPartyTimeRequestPop>();
		// every player of the server stand-in is a friend: scroll the list (30 rows) until the friend shows
		MUPartyTimeRequestItem friend = null;
		for (int line = 0; friend == null && line < 300; line += 20)
		{
			request.transform.Find("Body/List/Content").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, line * 100f);
			Frames(0.1f);
			friend = Array.Find(request.GetComponentsInChildren<MUPartyTimeRequestItem>(), r => r.transform.Find("Name").GetComponent<Text>().text.StartsWith("mb-party-f"));
		}
		friend.OnClickRequest();
		Until(() => !friend.transform.Find("RequestButton").gameObject.activeSelf, "the party request");
		Shown<MUCommonPopup>();
		bool listed = false;
		LRServerAPI.GetRequestList("mb-party", r => listed = r.count == 1 && r.friends.Exists(f => f.mid == "mb-party-friend" && f.send));
		Until(() => listed, "the request list");
	}

	[Fact]
	public void AttendanceShowsTodaysStamp()
	{
		Login("mb-attend");
		bool done = false;
		LRServerAPI.getLoginEvent(r =>
		{
			GameInfoManager.LoginEvent = new LoginEvent { events = r.events, point = r.point, from = r.from, to = r.to };
			done = true;
		});
		Until(() => done, "the login event");
		MUAttendanceRewardPop.ShowPop();
		Shown<MUAttendanceRewardPop>();
		Assert.True(Engine.FindByPath("AttendacnceRewardPop(Clone)/Body/Day0/Stamp").activeSelf);
		Assert.False(Engine.FindByPath("AttendacnceRewardPop(Clone)/Body/Day1/Stamp").activeSelf);
		Click("AttendacnceRewardPop(Clone)/Body/OkayButton");
		Until(() => GameInfoManager.LoginEvent == null, "the stamp popup's close");
	}

	[Fact]
	public void BeginnerHeartRefillFillsTheHearts()
	{
		Login("mb-beginner");
		bool started = false;
		LRServerAPI.StartGame((int)GameInfoManager.ThemeNo, new System.Collections.Generic.List<int>(), r => started = true);
		Until(() => started, "the run's start");
		int max = GameInfoManager.HeartCooltimeItem.maxAmount;
		Assert.True(GameInfoManager.GetAccount().heart < max);
		MUBeginnerNoticsPop.ShowPop(BeginnerNoticsType.HeartRecharge);
		Shown<MUBeginnerNoticsPop>();
		Click("BeginnerNoticsPop(Clone)/Body/OkayButton");
		Until(() => GameInfoManager.GetAccount().heart >= max, "the heart refill");
		Assert.True(MUPreference.GetBool(LRPreferType.BEGINNER_HEART));
	}

	[Fact]
	public void GiftBoxOpensOncePerHundredGiftPoints()
	{
		Login("mb-gift");
		int sent = 0;
		foreach (string friend in LineFriends("mb-gift-line-", 10))
			LRServerAPI.InviteFriend(friend, r => sent++);
		Until(() => sent == 10, "the invites");
		Login("mb-gift");
		Assert.Equal(100, (int)GameInfoManager.GetAccount().giftPoint);
		MUMyProfilePop.ShowPop();
		Shown<MUMyProfilePop>();
		Assert.True(Engine.FindByPath("MyProfilePop(Clone)/Body/GiftButton/Mark").activeSelf);
		Click("MyProfilePop(Clone)/Body/GiftButton");
		Shown<MUGiftPointPop>();
		Click("GiftPointPop(Clone)/Body/OpenGift");
		Until(() => Engine.FindByPath("GiftPointPop(Clone)/Body/ReceiveGift").activeSelf, "the gift");
		Assert.Equal(0, (int)GameInfoManager.GetAccount().giftPoint);
		Assert.False(Engine.FindByPath("MyProfilePop(Clone)/Body/GiftButton/Mark").activeSelf);
		Click("GiftPointPop(Clone)/Body/ReceiveGift/OkayButton");
		Assert.True(Engine.FindByPath("GiftPointPop(Clone)/Body/NoGift").activeSelf);
	}

	[Fact]
	public void EpisodeMissionRewardAddsATrophy()
	{
		Login("mb-mission");
		LRTheme theme = GameInfoManager.GetTheme((int)GameInfoManager.ThemeNo);
		LREpisodeMission mission = theme.missions[0];
		// the run's result screen reports the mission as done
		mission.point = mission.maxPoint;
		mission.complete = true;
		bool done = false;
		LRServerAPI.StartGame(theme.themeNo, new System.Collections.Generic.List<int>(), s =>
			LRServerAPI.GameResult(theme.themeNo, new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<System.Collections.Generic.List<int>> { new System.Collections.Generic.List<int>() },
				null, theme.missions, null, r => done = true));
		Until(() => done, "the run's result");
		Login("mb-mission");
		long trophy = GameInfoManager.GetAccount().trophy;
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_CLEAR_EP_MISSION);
		MUEpisodeMissionPop.ShowPop(GameInfoManager.ThemeNo);
		Shown<MUEpisodeMissionPop>();
		Click("EpisodeMissionPop(Clone)/Body/Missions/EpisodeMissionItem(Clone)/GetButton");
		Until(() => GameInfoManager.GetAccount().trophy == trophy + 1, "the trophy");
		Assert.NotEqual(mission.missionId, GameInfoManager.GetTheme(theme.themeNo).missions[0].missionId);
		// what the theme map and the mission popup count: trophies taken and missions completed, of the theme's 9
		LRTheme after = GameInfoManager.GetTheme(theme.themeNo);
		Assert.Equal("1/9 1/9", after.trophy + "/" + after.totalTrophy + " " + after.missionCount + "/" + after.missionTotalCount);
	}

	[Fact]
	public void CompletedPartyPaysItsRewardAndListsTheHelpers()
	{
		Login("mb-pt-friend");
		Login("mb-pt-owner");
		bool step = false;
		LRServerAPI.OpenParty(r => step = true);
		Until(() => step, "the party");
		// the friend joins and collects the party's 1000 cherries in one run
		Login("mb-pt-friend");
		step = false;
		LRServerAPI.PartyGameStart(new LRPartyBaseInfo { partyKey = "mb-pt-owner", messageKey = "" }, 0, new System.Collections.Generic.List<int>(), s =>
			LRServerAPI.PartyGameResult("mb-pt-owner", "", new System.Collections.Generic.List<int> { 0, 0, 1000 }, null, r => step = true));
		Until(() => step, "the friend's party run");
		Login("mb-pt-owner");
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_PARTYTIME_MYPARTY);
		int coin = GameInfoManager.GetAccount().coin;
		MUPartyTimePop.ShowPop(MUPartyTimeTabType.MY);
		Shown<MUPartyTimePop>();
		Assert.True(Engine.FindByPath("PartyTimePop(Clone)/Body/MyContent/Enabled/Result/StampComplete").activeInHierarchy);
		Click("PartyTimePop(Clone)/Body/MyContent/Enabled/Result/GetRewardButton");
		Shown<MUCommonCapsuleOpenPop>();
		Assert.Equal(coin + 1000, GameInfoManager.GetAccount().coin);
		Until(() => Engine.FindByPath("CommonCapsuleOpenPop(Clone)/Body/OkayButton").activeSelf, "the capsule");
		Click("CommonCapsuleOpenPop(Clone)/Body/OkayButton");
		MUPartyTimeHelperListPop helpers = Shown<MUPartyTimeHelperListPop>();
		MUPartyTimeHelperListItem friend = helpers.GetComponentsInChildren<MUPartyTimeHelperListItem>()[0];
		Assert.StartsWith("mb-pt-f", friend.transform.Find("Name").GetComponent<Text>().text);
		Assert.True(Engine.FindByPath("PartyTimePop(Clone)/Body/MyContent/Disabled").activeSelf);
	}

	[Fact]
	public void MyPartyRunEndsWithItsResultAndReturnsToTheLobby()
	{
		Login("mb-prun");
		OpenMyParty();
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_PARTYTIME_MYPARTY);
		MUPartyTimePop.ShowPop(MUPartyTimeTabType.MY);
		Shown<MUPartyTimePop>();
		Click("PartyTimePop(Clone)/Body/MyContent/Enabled/Buttons/EnterButton");
		Shown<MUPartyTimeReadyPop>();
		Click("PartyTimeReadyPop(Clone)/Body/PlayButton");
		Until(() => InGameManager.Loaded && InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, "the party run");
		// past the connect road's first cherries, then the pause popup's Lobby button ends the run
		Until(() => InGameParameters.cherryIGP > 0, "the cherries");
		Click("IUInGameUI/HUD/IUHUDBasic(Clone)/Pause");
		Click("IUPausePop(Clone)/Body/MainButton");
		Shown<IUPartyTimeResultPop>();
		GameObject okay = Until("IUPartyTimeResultPop(Clone)/Body/OkayButton");
		Assert.Equal(InGameParameters.cherryIGP, GameServer.Program.Find("mb-prun").PartyPoints["mb-prun"]);
		Tap(okay);
		Until(() => Application.loadedLevel == (int)LRSceneType.LOBBY, "the lobby");
	}

	// A condition row as InGameConditionParameters.GetEndCondition writes it: the given (slot, value) pairs, the rest 0.
	static List<int> Row(params int[] slotValues)
	{
		List<int> row = new List<int>(new int[120]);
		for (int i = 0; i < slotValues.Length; i += 2)
			row[slotValues[i]] = slotValues[i + 1];
		return row;
	}

	[Fact]
	public void RunResultBooksAllRowsWithCapsulesAndKeepsTheClientsTutorials()
	{
		Login("mb-run");
		// the revive tutorial seen in the run, not yet sent with /api/tutorial/updateState
		LRTutorialManager.DoneTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE);
		int coin = GameInfoManager.GetAccount().coin;
		ResGameDataUpdate res = null;
		// two runners and a revive: score (0), distance (1), COIN (44), one capsule (CAPSULE 21)
		LRServerAPI.StartGame(0, new List<int>(), s => LRServerAPI.GameResult(0, new List<int>(), new List<List<int>> { Row(0, 1000, 1, 300, 44, 40, 21, 1), Row(0, 500, 1, 200, 44, 30) },
			Row(0, 200, 1, 100, 44, 10), null, null, r => res = r));
		Until(() => res != null, "the run's result");
		Assert.Equal(coin + 80, GameInfoManager.GetAccount().coin);
		Assert.Equal(1700, res.bScore);
		Assert.Equal(60, res.exp);
		// a treasure of theme 0 (material_info get type THEME)
		Assert.Equal(140001, res.nCRewards[0].material.itemId);
		Assert.Equal(1, GameInfoManager.GetAccount().materials.Find(m => m.itemId == 140001).amount);
		// as the result screen lists and opens it
		IUResultRewardItem capsule = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("06_Result/Prefabs/IUResultRewardItem"))).GetComponent<IUResultRewardItem>();
		capsule.ResultReward = new IUResultReward { type = CapsuleType.Normal, reward = res.nCRewards[0] };
		capsule.OpenCapsule();
		Frames(0.5f);
		Assert.True(capsule.transform.Find("Reward/Icon").gameObject.activeSelf);
		Assert.Equal("Treasure Piece 1", capsule.transform.Find("Reward/Name").GetComponent<Text>().text);
		Assert.True(LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE));
	}

	static List<LRQuest> DailyQuests()
	{
		List<LRQuest> quests = null;
		LRServerAPI.GetDailyQuestList(r => quests = r.questList);
		Until(() => quests != null, "the daily quests");
		return quests;
	}

	[Fact]
	public void RunsProgressTheQuestsOfTheirKindAndDailyOnesStartAnewEachDay()
	{
		Login("mb-quest-kind");
		bool done = false;
		// a run of 2,500 m that knocked out 20 Kurus (TOUCH_NPC 36)
		LRServerAPI.StartGame(0, new List<int>(), s => LRServerAPI.GameResult(0, new List<int>(), new List<List<int>> { Row(1, 2500, 36, 20) }, null, null, null, r => done = true));
		Until(() => done, "the run's result");
		List<LRQuest> quests = DailyQuests();
		Assert.Equal(2000, quests.Find(q => q.questId == 5).point);	// Run 2,000m
		Assert.Equal(20, quests.Find(q => q.questId == 3).point);	// Knock out 20 Kurus
		GameServer.Program.Find("mb-quest-kind").QuestDay = "2000-01-01";
		Assert.Equal(0, DailyQuests().Find(q => q.questId == 5).point);
	}

	[Fact]
	public void MyPartyRunsFreeAndPaysNothingShortOfItsGoal()
	{
		Login("mb-pf");
		OpenMyParty();
		int ticket = (int)GameInfoManager.GetAccount().partyTicket;
		ResPartyGameUpdate res = null;
		// 400 of the level-1 mission's 1000 cherries
		LRServerAPI.PartyGameStart(new LRPartyBaseInfo { partyKey = "mb-pf" }, 0, new List<int>(), s =>
			LRServerAPI.PartyGameResult("mb-pf", null, Row(2, 400), null, r => res = r));
		Until(() => res != null, "the owner's party run");
		Assert.Equal(ticket, (int)GameInfoManager.GetAccount().partyTicket);
		Assert.Equal(4000, res.contributeRate);
		bool paid = false;
		LRServerAPI.GetPartyReward("mb-pf", r => paid = true);
		Shown<MUCommonPopup>();
		Assert.False(paid);
	}

	static bool RunOpensAParty()
	{
		ResGameDataUpdate res = null;
		LRServerAPI.StartGame(0, new List<int>(), s => LRServerAPI.GameResult(0, new List<int>(), new List<List<int>> { Row(1, 100) }, null, null, null, r => res = r));
		Until(() => res != null, "the run's result");
		return res.openParty;
	}

	[Fact]
	public void RunResultOpensTheNextPartyFromTheUnlockLevelWhileNoneIsOpen()
	{
		Login("mb-po");
		Assert.False(RunOpensAParty());
		GameServer.Program.Find("mb-po").Level = GameInfoManager.UNLOCK_LEVEL_PARTYTIME;
		Assert.True(RunOpensAParty());
		OpenMyParty();
		Assert.False(RunOpensAParty());
	}

	[Fact]
	public void PartyRequestAndThanksReachTheFriendWhoseHelpPaysGiftPoints()
	{
		Login("mb-pr-friend");
		string friend = LRServerAPI.memberNumber;
		Login("mb-pr");
		bool step = false;
		LRServerAPI.OpenParty(r => step = true);
		Until(() => step, "the party");
		LRServerAPI.SendPartyRequestMail("mb-pr", friend, r => step = false);
		Until(() => !step, "the request");
		LRServerAPI.SendPartyGiftMail(new List<string> { friend }, r => step = true);
		Until(() => step, "the thanks");
		Login("mb-pr-friend");
		List<LRMessage> mail = null;
		LRServerAPI.GetMessageList(r => mail = r.messageList);
		Until(() => mail != null, "the friend's mailbox");
		Assert.Contains(mail, m => m.messageType == ReceiveMessageType.REQUEST_MISSION_CLEAR_SEND);
		Assert.Contains(mail, m => m.messageType == ReceiveMessageType.PARTY_GIFT && m.reward.itemId == 110004);
		// the friend's party list marks the request; helping pays gift points
		LRPartyBaseInfo party = null;
		LRServerAPI.GetFriendPartyList(r => party = r.friend.Find(p => p.partyKey == "mb-pr"));
		Until(() => party != null, "the friends' parties");
		Assert.NotNull(party.messageKey);
		ResPartyGameUpdate res = null;
		LRServerAPI.PartyGameStart(party, 0, new List<int>(), s => LRServerAPI.PartyGameResult("mb-pr", party.messageKey, Row(2, 100), null, r => res = r));
		Until(() => res != null, "the helper's run");
		Assert.True(res.giftPoint > 0);
		Assert.Equal(res.giftPoint, (int)GameInfoManager.GetAccount().giftPoint);
	}

	// The members' LINE friends who don't play, as the server stand-in's LINERUSH_LINE_FRIENDS setting lists them.
	static string[] LineFriends(string prefix, int count)
	{
		string[] mids = new string[count];
		for (int i = 0; i < count; i++)
			mids[i] = prefix + i;
		Environment.SetEnvironmentVariable("LINERUSH_LINE_FRIENDS", string.Join(",", mids));
		return mids;
	}

	// The server stand-in's clock moved ahead by some days (its LINERUSH_SERVER_CLOCK setting); 0 puts it back.
	static void MoveServerClock(double days)
	{
		string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LineRushTests", "server-clock");
		System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
		System.IO.File.WriteAllText(file, days.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Environment.SetEnvironmentVariable("LINERUSH_SERVER_CLOCK", file);
	}

	// The ranking popup on a tab, past its LINE-name guide.
	static void OpenRanking(MURankingTabType tab)
	{
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_RANKING_POP);
		MURankingPop.ShowPop(tab);
		Shown<MUCommonPopup>();
		Click("CommonPop(Clone)/Body/OkaySingleButton");
		Until(() => UnityEngine.Object.FindObjectOfType<MUCommonPopup>() == null, "the guide's close");
	}

	// The score list opens at the player's own row: scroll to the friend's, as a player would.
	static MURankingScoreItem ScoreRow(string mid)
	{
		MURankingScoreItem row = null;
		Until(() =>
		{
			UEListContainer list = Engine.FindByPath("RankingPop(Clone)/Body/ScoreContent/List/Content").GetComponent<UEListContainer>();
			list.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, GameInfoManager.ScoreRanking.FindIndex(r => r.mid == mid) * list.CelllHeight);
			return (row = Array.Find(UnityEngine.Object.FindObjectsOfType<MURankingScoreItem>(), r => r.RankingFriend != null && r.RankingFriend.mid == mid)) != null;
		}, "the friend's row");
		return row;
	}

	[Fact]
	public void SecondHeartWaitsForTheCoolTimeAndTheRankingKeepsItsTimer()
	{
		Login("mb-cool-friend");
		PlayOneGame(2000000);
		string friend = LRServerAPI.memberNumber;
		Login("mb-cool");
		bool sent = false, again = false;
		LRServerAPI.SendHeart(friend, "mb-cool-friend", r => sent = true);
		Until(() => sent, "the heart");
		LRServerAPI.SendHeart(friend, "mb-cool-friend", r => again = true);
		Shown<MUCommonPopup>();
		Assert.False(again);
		// reopened, the ranking shows the heart sent and the time left
		Login("mb-cool");
		OpenRanking(MURankingTabType.SCORE);
		MURankingScoreItem item = ScoreRow("mb-cool-friend");
		Assert.False(item.transform.Find("SendButton").gameObject.activeSelf);
		Tap(item.transform.Find("Sent").gameObject);
		Frames(0.2f);
		Assert.StartsWith("00:59:", item.transform.Find("SentTime").GetComponent<Text>().text);
	}

	[Fact]
	public void TrophyTabOrdersByTrophies()
	{
		Login("mb-trophy-score");
		PlayOneGame(1000000);
		Login("mb-trophy");
		LRTheme theme = GameInfoManager.GetTheme((int)GameInfoManager.ThemeNo);
		theme.missions[0].point = theme.missions[0].maxPoint;
		theme.missions[0].complete = true;
		PlayOneGame(0, theme.missions);
		bool done = false;
		LRServerAPI.GetEpisodeMissionReward(theme.themeNo, theme.missions[0].missionId, r => done = true);
		Until(() => done, "the trophy");
		OpenRanking(MURankingTabType.TROPHY);
		Until(() => GameInfoManager.TrophyRanking != null, "the trophy ranking");
		int mine = GameInfoManager.TrophyRanking.FindIndex(r => r.mid == "mb-trophy");
		Assert.True(mine < GameInfoManager.TrophyRanking.FindIndex(r => r.mid == "mb-trophy-score"));
		Assert.Equal(1, GameInfoManager.TrophyRanking[mine].score);
		Assert.Equal(mine + 1, GameInfoManager.TrophyRanking[mine].rank);
	}

	[Fact]
	public void InviteTabInvitesALineFriendAndMailsItsHeart()
	{
		Login("mb-invite-tab");
		LineFriends("mb-invite-tab-line-", 3);
		OpenRanking(MURankingTabType.INVITE);
		MURankingInviteItem item = null;
		Until(() => (item = UnityEngine.Object.FindObjectOfType<MURankingInviteItem>()) != null && item.LineFriend != null, "the LINE friends");
		Assert.False(Engine.FindByPath("RankingPop(Clone)/Body/InviteContent/NoFriends").activeSelf);
		Tap(item.transform.Find("SendButton").gameObject);
		Shown<MUCommonPopup>();
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => GameInfoManager.GetAccount().todayInvite == 1 && UnityEngine.Object.FindObjectOfType<MUCommonPopup>() != null, "the invite");
		Shown<MUCommonPopup>();
		Click("CommonPop(Clone)/Body/OkaySingleButton");
		Until(() => item.transform.Find("Sent").gameObject.activeSelf, "the sent mark");
		bool mailed = false;
		LRServerAPI.GetMessageList(r => mailed = r.messageList.Exists(m => m.messageType == ReceiveMessageType.REWARD_INVITE && m.reward.itemId == 110003 && m.reward.amount == 1));
		Until(() => mailed, "the invite's heart");
	}

	[Fact]
	public void AnsweredHeartRequestSendsTheAskerAHeart()
	{
		Login("mb-ask-friend");
		string friend = LRServerAPI.memberNumber;
		Login("mb-ask");
		bool asked = false;
		LRServerAPI.SendHeartRequest(friend, r => asked = true);
		Until(() => asked, "the request");
		Login("mb-ask-friend");
		MUMessagePop.ShowPop();
		MUMessagePop pop = Shown<MUMessagePop>();
		MUMessageItem request = Array.Find(pop.GetComponentsInChildren<MUMessageItem>(), i => i.Message.messageType == ReceiveMessageType.HEART_REQUEST);
		// the master data's text shows as it is, beside the sender's name
		Assert.Equal("Asks you for a heart.", request.transform.Find("Message").GetComponent<Text>().text);
		Tap(request.transform.Find("SendButton").gameObject);
		Until(() => request.transform.Find("Done").gameObject.activeSelf, "the answer");
		Login("mb-ask");
		bool got = false;
		LRServerAPI.GetMessageList(r => got = r.messageList.Exists(m => m.messageType == ReceiveMessageType.HEART_REPRESENT && m.reward.itemId == 110003 && m.senderName == "mb-ask-friend"));
		Until(() => got, "the answered heart");
	}

	[Fact]
	public void AttendanceIsAnsweredOnceADay()
	{
		Login("mb-attend-day");
		ResLoginEvent first = null, second = null;
		LRServerAPI.getLoginEvent(r => { first = r; LRServerAPI.getLoginEvent(s => second = s); });
		Until(() => second != null, "the login events");
		Assert.NotNull(first.events);
		Assert.Null(second.events);
		Login("mb-attend-day");
		Assert.False(MUPreference.GetBool(LRPreferType.DAILY_CHECK));
		MoveServerClock(1);
		try
		{
			Login("mb-attend-day");
			Assert.True(MUPreference.GetBool(LRPreferType.DAILY_CHECK));
		}
		finally
		{
			MoveServerClock(0);
		}
	}

	[Fact]
	public void WeeklyResultShowsLastWeeksRankAndReward()
	{
		Login("mb-week");
		PlayOneGame(1000000000);
		MoveServerClock(7);
		try
		{
			Login("mb-week");
			Assert.True(MUPreference.GetBool(LRPreferType.WEEKLY_FIRST_LOGIN));
			MURankingResultPop.ShowPop();
			Shown<MURankingResultPop>();
			Assert.Equal("1", Text("RankingResultPop(Clone)/Body/Rank"));
			Assert.True(Engine.FindByPath("RankingResultPop(Clone)/Body/RubyReward").activeSelf);
			Assert.Equal("10", Text("RankingResultPop(Clone)/Body/RubyReward/Amount"));
			bool mailed = false;
			LRServerAPI.GetMessageList(r => mailed = r.messageList.Exists(m => m.messageType == ReceiveMessageType.WEEKLY_REWARD_SEND && m.reward.amount == 10));
			Until(() => mailed, "the weekly reward");
			MURankingRewardInfoPop.ShowPop();
			Shown<MURankingRewardInfoPop>();
			Assert.Equal("X10", Text("RankingRewardInfoPop(Clone)/Body/Reward0/Text"));
		}
		finally
		{
			MoveServerClock(0);
		}
	}

	[Fact]
	public void TimelineShareAndLineMessageGiveGiftPoints()
	{
		Login("mb-share");
		int done = 0;
		LRServerAPI.SendTimeLine(TimeLineCategory.CHANGE_BADGE, "badge", null, r => LRServerAPI.SendLineMessage("mb-share-friend", "SHARE", s => done++));
		Until(() => done == 1, "the shares");
		Assert.Equal(20, (int)GameInfoManager.GetAccount().giftPoint);
		Login("mb-share");
		Assert.Equal(20, (int)GameInfoManager.GetAccount().giftPoint);
	}

	[Fact]
	public void DevPanelRecordsARunAndTogglesATutorialOnTheServer()
	{
		// the dev scene (host's --scene 14) on its own: the LINE sign-in for the server's address, then a login by typed member id
		string mid = "mb-hack" + Guid.NewGuid().ToString("N").Substring(0, 6);
		Start("mb-hackline");
		LineManager.GAME_SERVER_URL = "";
		UnityEngine.SceneManagement.SceneManager.LoadScene(14);
		Until(() => LineManager.GAME_SERVER_URL == ServerUrl, "the LINE sign-in");
		Engine.FindByPath("MURushHack/LoginPanel/MemberId").GetComponent<InputField>().text = mid;
		Click("MURushHack/LoginPanel/LoginButton");
		Until("MURushHack/PlayGamePanel/PlayButton");
		Engine.FindByPath("MURushHack/PlayGamePanel/Distance").GetComponent<InputField>().text = "1200";
		Click("MURushHack/PlayGamePanel/PlayButton");
		Until(() => GameServer.Program.Find(mid).BestDistance == 1200, "the recorded run");

		Click("MURushHack/LogoutPanel/TutorialButton");
		Until(() => UnityEngine.Object.FindObjectsOfType<MURushHackTutorialItem>().Length > 2, "the tutorial list");
		Tap(Array.Find(UnityEngine.Object.FindObjectsOfType<MURushHackTutorialItem>(), i => i.GetComponentInChildren<Text>().text == "002").gameObject);
		Until(() => GameServer.Program.Find(mid).Tutorials[2] == (int)LRTutorialState.DONE, "the tutorial state");
	}
}
