using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameTest;

// The lobby's events as the server stand-in runs them from the master data's schedule (free trials, gacha coupons,
// unlimited heart/key shops, the coin contest, gacha events), through the popups' own click handlers.
public class EventTests : IDisposable
{
	readonly string mid = "ev" + Guid.NewGuid().ToString("N").Substring(0, 10);

	public EventTests()
	{
		Login(mid);
		UnityEngine.Object.Instantiate(Resources.Load<GameObject>("99_Common/Prefabs/TopStateUI"));
		Frames(0.1f);
		// a player past the tutorials (marked done the way the tutorial popups do it)
		foreach (LRTutorialType t in Enum.GetValues(typeof(LRTutorialType)))
			if (t != LRTutorialType.NONE && t != LRTutorialType.MAX)
				LRTutorialManager.DoneTutorial(t);
		bool done = false;
		LRServerAPI.UpdateTutorialState(r => done = true);
		Until(() => done, "the tutorial state");
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	// the player's account on the server stand-in, for setting up a state
	GameServer.Account Server { get { return GameServer.Program.Find(mid); } }

	static T Shown<T>() where T : UEPopup
	{
		T pop = null;
		Until(() => (pop = UnityEngine.Object.FindObjectOfType<T>()) != null && pop.CompleteShow, typeof(T).Name);
		return pop;
	}

	static void LoadScene(int index)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(index);
		Frames(1f);
	}

	[Fact]
	public void FreeChanceRunsTheServersFreeTrialOnce()
	{
		LRFreeExperienceEvent ev = GameInfoManager.FreeEvents.Find(e => e.itemId == 210009);
		Assert.NotNull(ev);
		int heart = GameInfoManager.GetAccount().heart;
		LoadScene(4);
		Tap(CharacterItem(210009));
		Shown<MUCharacterPop>();
		Click("CharacterPop(Clone)/Body/FreeChanceButton");
		Until(() => UnityEngine.Object.FindObjectOfType<MUInGameLoading>() != null, "the run's loading");
		Assert.Equal(heart, GameInfoManager.GetAccount().heart);
		// the result screen reports the run; the trial is used up
		bool done = false;
		LRServerAPI.updateFreeGame(0, ev.eventId, 210009, new List<int> { 0, 500, 30 }, r => done = true);
		Until(() => done, "the free run's result");
		Assert.DoesNotContain(GameInfoManager.FreeEvents, e => e.eventId == ev.eventId);
		Assert.False(GameInfoManager.GetCharacter(210009).having);
	}

	[Fact]
	public void NormalGachaCouponsTenthStampSendsTheRewardToTheMailbox()
	{
		LRActionEvent coupon = GameInfoManager.GetActionEvent(ActionEventCategory.NORMAL_GACHA_COUPON);
		Assert.Equal(0, coupon.point);
		Server.Events[coupon.eventId] = new[] { coupon.maxPoint - 1, 0 };
		MUGachaCharacterPop.ShowPop(GachaType.NORMAL);
		Until(() => coupon.point == coupon.maxPoint, "the coupon's stamp");
		Engine.Reset();
		Login(mid);
		int unread = GameInfoManager.GetUnReadMessageCount(), messages = Server.Messages.Count;
		MUNormalGachaCouponPop.ShowPop();
		Shown<MUNormalGachaCouponPop>();
		Click("NormalGachaCouponPop(Clone)/Body/GetRewardButton");
		Until(() => GameInfoManager.GetActionEvent(ActionEventCategory.NORMAL_GACHA_COUPON).receiveRewardYn, "the coupon reward");
		Assert.Equal(unread + 1, GameInfoManager.GetUnReadMessageCount());
		Assert.Equal(messages + 1, Server.Messages.Count);
		Assert.Equal(111011, (int)Server.Messages[messages]["reward"]["itemId"]);
	}

	static string PopupText()
	{
		GameObject text = Engine.FindByPath("CommonPop(Clone)/Body/TextSingle");
		return text != null && text.activeInHierarchy ? text.GetComponent<UnityEngine.UI.Text>().text : null;
	}

	[Fact]
	public void SpecialHeartShopSellsUnlimitedHeartsForRuby()
	{
		Assert.True(GameInfoManager.IsGameEventOn(GameEventCategory.UNLIMITED_HEART));
		Server.FRuby = 100;
		Engine.Reset();
		Login(mid);
		MUSpecialHeartShopPop.ShowPop();
		Shown<MUSpecialHeartShopPop>();
		Assert.Equal("60" + LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_WORD_MIN), Text("SpecialHeartShopPop(Clone)/Body/Item0/Value"));
		Click("SpecialHeartShopPop(Clone)/Body/Item0/BuyButton");
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => GameInfoManager.GetAccount().ruby == 70, "the purchase");
		Assert.True(GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_HEART).date > GameInfoManager.CurrentMillis.Millis + 59 * 60000L);
		Assert.True(Engine.FindByPath("SpecialHeartShopPop(Clone)/Body/Item0/Timer").activeSelf);
	}

	[Fact]
	public void SpecialKeyShopWithTooLittleRubyOffersTheRubyShop()
	{
		// the key shop runs after the heart shop (game_event): its period moved to today for this player's login
		string start = (string)GameServer.Master.Rows("select start_date from game_event where category = 'UNLIMITED_KEY'")[0]["start_date"];
		GameServer.Master.Rows("update game_event set start_date = date('now', '-1 day') where category = 'UNLIMITED_KEY'");
		Engine.Reset();
		Login(mid);
		GameServer.Master.Rows("update game_event set start_date = '" + start + "' where category = 'UNLIMITED_KEY'");
		int ruby = GameInfoManager.GetAccount().ruby;
		Assert.True(ruby < 30);
		MUSpecialKeyShopPop.ShowPop();
		Shown<MUSpecialKeyShopPop>();
		Click("SpecialKeyShopPop(Clone)/Body/Item0/BuyButton");
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), PopupText());
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => UnityEngine.Object.FindObjectOfType<MUCommonShopPop>() != null, "the ruby shop");
		Assert.Equal(ruby, GameInfoManager.GetAccount().ruby);
		Assert.Equal(0, GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY).date);
	}

	[Fact]
	public void CoinContestPaysTheStepTheRunsReached()
	{
		LRCompetitionEvent contest = GameInfoManager.CompetitionEvent;
		Assert.Equal(0, contest.userPoint);
		// a run that collected 1500 contest coins, reported as the result screen does
		bool done = false;
		LRServerAPI.StartGame(0, new List<int>(), s => LRServerAPI.GameResult(0, new List<int>(), new List<List<int>> { new List<int>() }, null, null,
			new List<LREventItem> { new LREventItem { id = contest.detail.itemId, amount = 1500 } }, r => done = true));
		Until(() => done, "the run's result");
		Assert.Equal(1500, GameInfoManager.CompetitionEvent.userPoint);
		int coin = GameInfoManager.GetAccount().coin;
		MUSpecialChallengePop.ShowPop();
		Shown<MUSpecialChallengePop>();
		Click("SpecialChallengePopCoin(Clone)/Body/ReceiveButton");
		Until(() => GameInfoManager.GetAccount().coin == coin + 1000, "the contest reward");
		Assert.True(GameInfoManager.CompetitionEvent.rewards[0].received);
		Assert.False(Engine.FindByPath("SpecialChallengePopCoin(Clone)/Body/ReceiveButton").activeSelf);
	}

	[Fact]
	public void GachaEventsMarkTheGachaButtons()
	{
		LoadScene(5);
		Frames(1.5f);
		Assert.True(Engine.FindByPath("MUGachaUI/Content/normalGachaEventObj").activeSelf);
		Assert.True(Engine.FindByPath("MUGachaUI/Content/premiumGachaEventObj").activeSelf);
		Assert.False(Engine.FindByPath("MUGachaUI/Content/materialGachaEventObj").activeSelf);
	}

	[Fact]
	public void LobbyShowsTheNoticesAttendanceAndConnectionRewardOnce()
	{
		// the lobby as the login leaves it (MUMainUI.HideMainUI)
		LoadScene(2);
		MULobbyLoading.ShowLoading(null);
		Shown<MUCommonNoticsImagePop>();
		Click("CommonNoticsImagePop(Clone)/Body/NextButton");
		Shown<MUCommonNoticsTextPop>();
		Assert.Equal("Login gift", Text("CommonNoticsTextPop(Clone)/Body/Title"));
		Assert.Equal("Don't show again today.", Text("CommonNoticsTextPop(Clone)/Body/DontShowToday/Label"));
		Click("CommonNoticsTextPop(Clone)/Body/DontShowToday");
		Click("CommonNoticsTextPop(Clone)/Body/CloseButton");
		Shown<MUAttendanceRewardPop>();
		Click("AttendacnceRewardPop(Clone)/Body/OkayButton");
		// the connection reward goes to the mailbox; the lobby's sequence then runs again, without a second attendance
		Shown<MUCommonPopup>();
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.EV_CONNECTION_MESSAGE), Text("CommonPop(Clone)/Body/TextSingle"));
		Click("CommonPop(Clone)/Body/OkaySingleButton");
		Frames(3f);
		Assert.Null(UnityEngine.Object.FindObjectOfType<MUAttendanceRewardPop>());
		Assert.Null(UnityEngine.Object.FindObjectOfType<MUCommonNoticsTextPop>());
		Assert.True(GameInfoManager.GetActionEvents(ActionEventCategory.CONNECTION)[0].completeYn);
		bool mailed = false;
		LRServerAPI.GetMessageList(r => mailed = r.messageList.Exists(m => m.messageType == ReceiveMessageType.REWARD_CONNECTION_EVENT && m.reward.itemId == 110001));
		Until(() => mailed, "the connection reward");
		// a second login the same day keeps the "don't show today" list: the image notice opens again, the ticked text notice not
		bool again = false;
		LRServerAPI.Login(mid, r => LRServerAPI.GameInfo(g => again = !r.receiveDailyLogin));
		Until(() => again, "the second login");
		LoadScene(2);
		MULobbyLoading.ShowLoading(null);
		Shown<MUCommonNoticsImagePop>();
		Click("CommonNoticsImagePop(Clone)/Body/NextButton");
		Frames(3f);
		Assert.Null(UnityEngine.Object.FindObjectOfType<MUCommonNoticsTextPop>());
	}
}
