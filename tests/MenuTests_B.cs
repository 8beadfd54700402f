using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameTest;

// Menu jobs of the lobby (settings, profile, mailbox, quests, ranking, party time, events), run through the
// popups' own click handlers against the server stand-in. Each test logs in its own member ids.
public class MenuTests_B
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

	// A run reported to the server as the game's result screen does (no score).
	static void PlayOneGame()
	{
		bool done = false;
		LRServerAPI.StartGame((int)GameInfoManager.ThemeNo, new System.Collections.Generic.List<int>(), s =>
			LRServerAPI.GameResult((int)GameInfoManager.ThemeNo, new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<System.Collections.Generic.List<int>> { new System.Collections.Generic.List<int>() },
				null, null, null, r => done = true));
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
		Login("mb-rank");
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_RANKING_POP);
		MURankingPop.ShowPop();
		Shown<MUCommonPopup>();
		Click("CommonPop(Clone)/Body/OkaySingleButton");
		Until(() => UnityEngine.Object.FindObjectsOfType<MURankingScoreItem>().Length > 0, "the ranking list");
		MURankingScoreItem friend = Array.Find(UnityEngine.Object.FindObjectsOfType<MURankingScoreItem>(), r => r.RankingFriend.mid == "mb-rank-friend");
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
		for (int i = 0; i < 21; i++)
			LRServerAPI.InviteFriend("line-friend-" + i, r => answered++);
		Until(() => answered == 20 && UnityEngine.Object.FindObjectOfType<MUCommonPopup>() != null, "the invite limit");
		Assert.Equal(20, GameInfoManager.GetAccount().todayInvite);
	}

	[Fact]
	public void PartyTimeShowsMyPartyAndAsksAFriendForHelp()
	{
		Login("mb-party-friend");
		Login("mb-party");
		bool opened = false;
		LRServerAPI.OpenParty(r => opened = true);
		Until(() => opened, "the party");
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
		Login("mb-gift-friend");
		string friend = LRServerAPI.memberNumber;
		Login("mb-gift");
		int sent = 0;
		for (int i = 0; i < 10; i++)
			LRServerAPI.SendHeart(friend, "mb-gift-friend", r => sent++);
		Until(() => sent == 10, "the hearts");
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
