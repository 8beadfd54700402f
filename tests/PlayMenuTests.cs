using System;
using UnityEngine;
using Xunit;
using static GameTest;

// Menu jobs (shop, ready, character, gacha, upgrade, theme, stage) run through the popups' own click handlers
// against the server stand-in.
public class PlayMenuTests : IDisposable
{
	public PlayMenuTests()
	{
		Login("ma" + Guid.NewGuid().ToString("N").Substring(0, 10));
		UnityEngine.Object.Instantiate(Resources.Load<GameObject>("99_Common/Prefabs/TopStateUI"));
		Frames(0.1f);
	}

	static void LoadScene(int index)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(index);
		Frames(1f);
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	[Fact]
	public void ShopBuysCoinsWithRuby()
	{
		LRAccount account = GameInfoManager.GetAccount();
		int coin = account.coin, ruby = account.ruby;
		MUCommonShopPop.ShowShop(MUShopTabType.COIN);
		Frames(0.5f);
		Click("CommonShopPop(Clone)/Body/CoinContent/Item1");
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => GameInfoManager.GetAccount().coin != coin, "the purchase");
		Assert.Equal(coin + 1000, GameInfoManager.GetAccount().coin);
		Assert.Equal(ruby - 10, GameInfoManager.GetAccount().ruby);
	}

	// A player past the tutorials (marked done the way the tutorial popups do it).
	static void PastTutorials()
	{
		foreach (LRTutorialType t in Enum.GetValues(typeof(LRTutorialType)))
			if (t != LRTutorialType.NONE && t != LRTutorialType.MAX)
				LRTutorialManager.DoneTutorial(t);
		bool done = false;
		LRServerAPI.UpdateTutorialState(r => done = true);
		Until(() => done, "the tutorial state");
	}

	static string PopupText()
	{
		GameObject text = Engine.FindByPath("CommonPop(Clone)/Body/TextSingle");
		return text != null && text.activeInHierarchy ? text.GetComponent<UnityEngine.UI.Text>().text : null;
	}

	[Fact]
	public void ShopWithTooLittleRubyOffersTheRubyShop()
	{
		int coin = GameInfoManager.GetAccount().coin;
		MUCommonShopPop.ShowShop(MUShopTabType.COIN);
		Frames(0.5f);
		Click("CommonShopPop(Clone)/Body/CoinContent/Item2");
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), PopupText());
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Assert.True(Engine.FindByPath("CommonShopPop(Clone)/Body/RubyContent").activeInHierarchy);
		Assert.Equal(coin, GameInfoManager.GetAccount().coin);
	}

	[Fact]
	public void ShopRubyForCashIsRefusedByLineBilling()
	{
		// billing needs a LINE sign-in (its verify token)
		LineManager.Reset();
		LineManager.LineLogin();
		Until(() => LineManager.OnStarted, "the LINE sign-in");
		bool done = false;
		LRServerAPI.LineLogin(LineManager.AccessToken, LineManager.VerifyToken, "JP", r => done = true);
		Until(() => done, "the LINE login");
		int ruby = GameInfoManager.GetAccount().ruby;
		MUCommonShopPop.ShowShop(MUShopTabType.RUBY);
		Frames(1f);
		Click("CommonShopPop(Clone)/Body/RubyContent/Item1");
		Until(() => PopupText() != null, "the purchase error");
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.ERROR_PURCHASE_LINE_SDK_FAIL), PopupText());
		Assert.Equal(ruby, GameInfoManager.GetAccount().ruby);
	}

	[Fact]
	public void ReadyPlaySpendsAHeartAndLoadsTheRun()
	{
		PastTutorials();
		int heart = GameInfoManager.GetAccount().heart;
		MUCommonReadyPop.ShowPop();
		Frames(1f);
		Click("CommonReadyPop(Clone)/Body/PlayButton");
		Until(() => Find<MUInGameLoading>() != null, "the run's loading");
		Assert.Equal(heart - 1, GameInfoManager.GetAccount().heart);
	}

	[Fact]
	public void GachaNormalDrawsACharacterForCoins()
	{
		PastTutorials();
		LoadScene(5);
		int coin = GameInfoManager.GetAccount().coin;
		Click("MUGachaUI/Content/NormalGachaButton");
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => GameInfoManager.GetAccount().coin != coin, "the draw");
		Assert.Equal(coin - GameInfoManager.NormalCharacterGachaPrice, GameInfoManager.GetAccount().coin);
		Frames(8f);
		Assert.True(GameInfoManager.GetAccount().characters.FindAll(c => c.having).Count >= 1);
	}

	[Fact]
	public void CharacterMenuSetsANewCharacterAsRunner()
	{
		PastTutorials();
		int runner = GameInfoManager.Runner;
		MUGachaCharacterPop.ShowPop(GachaType.NORMAL);
		Until(() => GameInfoManager.GetAccount().characters.Exists(c => c.having && c.itemId != runner), "the gacha draw");
		int drawn = GameInfoManager.GetAccount().characters.Find(c => c.having && c.itemId != runner).itemId;
		LoadScene(4);
		Tap(CharacterItem(drawn));
		Frames(0.5f);
		Click("CharacterPop(Clone)/Body/SetButton");
		Frames(0.5f);
		Click("CharacterSetPop(Clone)/Body/RunnerButton");
		Until(() => Find<MUCommonToast>() != null, "the runner toast");
		Assert.Equal(drawn, GameInfoManager.Runner);
	}

	[Fact]
	public void CharacterLevelUpWithoutMaterialsPointsToWhereToGetThem()
	{
		PastTutorials();
		int coin = GameInfoManager.GetAccount().coin;
		LoadScene(4);
		Tap(CharacterItem(GameInfoManager.Runner));
		Frames(0.5f);
		Click("CharacterPop(Clone)/Body/LevelUp/LevelUpButton");
		Frames(0.5f);
		Click("CharacterLevelUpPop(Clone)/Body/LevelUpButton");
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.CH_NOT_ENOUGH_LEVEL_UP_MATERIAL), PopupText());
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Assert.NotNull(Find<MUCommonGetInfoPopup>());
		Assert.Equal(coin, GameInfoManager.GetAccount().coin);
		Assert.Equal(1, GameInfoManager.GetCharacter(GameInfoManager.Runner).level);
	}

	[Fact]
	public void UpgradeRaisesAnAbilityForCoins()
	{
		PastTutorials();
		// a first run of 1000 m takes the player to level 2, where the first upgrade opens
		bool done = false;
		LRServerAPI.StartGame(0, new System.Collections.Generic.List<int>(), s => LRServerAPI.GameResult(0, new System.Collections.Generic.List<int>(),
			new System.Collections.Generic.List<System.Collections.Generic.List<int>> { new System.Collections.Generic.List<int> { 0, 1000, 0 } }, null, null, null, r => done = true));
		Until(() => done, "the run's result");
		Assert.Equal(2, (int)GameInfoManager.GetAccount().level);
		LRUserEffect effect = GameInfoManager.GetAccount().userEffects.Find(e => e.itemId == (int)LRUserEffectType.DISTANCE_POINT);
		int level = effect.level, coin = GameInfoManager.GetAccount().coin, price = effect.updatePrice;
		MUUpgradePop.ShowPop();
		Frames(0.5f);
		Click("UpgradePop(Clone)/Body/DISTANCE_POINT/UpgradeButton");
		Until(() => GameInfoManager.GetAccount().coin != coin, "the upgrade");
		Assert.Equal(coin - price, GameInfoManager.GetAccount().coin);
		Assert.Equal(level + 1, GameInfoManager.GetAccount().userEffects.Find(e => e.itemId == (int)LRUserEffectType.DISTANCE_POINT).level);
		Assert.Equal(10, effect.maxLevel);	// user_effect_info's top level, where the button turns to MAX
	}

	[Fact]
	public void ThemeMapEntersTheChosenEpisode()
	{
		PastTutorials();
		bool done = false;
		GameInfoManager.ThemeNo = LRThemeNo.SPACE;
		LRServerAPI.SetTheme(r => done = true);
		Until(() => done, "the theme");
		LoadScene(3);
		Click("MUThemeUI/Stages/GARDEN");
		Until(() => Find<MUThemeSelectPop>() != null && Find<MUThemeSelectPop>().CompleteShow, "the theme popup");
		Click("ThemeSelectPop(Clone)/Body/EnterButton");
		Assert.Equal(LRThemeNo.GARDEN, GameInfoManager.ThemeNo);
		Assert.NotNull(Find<MUMenuLoading>());
		int theme = -1;
		LRServerAPI.GameInfo(g => theme = g.theme);
		Until(() => theme >= 0, "the game info");
		Assert.Equal((int)LRThemeNo.GARDEN, theme);
	}

	[Fact]
	public void StageReadySpendsAKeyAndLoadsTheStage()
	{
		PastTutorials();
		int key = GameInfoManager.GetAccount().key;
		LoadScene(6);
		Frames(3f);
		Click("MUStageUI/Chapters/GARDEN_1001/Container0/StageItem(Clone)");
		Until(() => Find<MUStageReadyPop>() != null && Find<MUStageReadyPop>().CompleteShow, "the stage popup");
		Click("StageReadyPop(Clone)/Body/PlayButton");
		Until(() => Find<MUInGameLoading>() != null, "the stage's loading");
		Assert.Equal(key - 1, GameInfoManager.GetAccount().key);
	}

	// the player's account on the server stand-in, for setting up a state
	static GameServer.Account Server { get { return GameServer.Program.FindByMemberNo(LRServerAPI.memberNumber); } }

	[Fact]
	public void StageResultPaysTheFirstClearOnlyAfterTheStagesStart()
	{
		int coin = GameInfoManager.GetAccount().coin;
		long trophy = GameInfoManager.GetAccount().trophy;
		bool got = false;
		LRServerAPI.StageGameResult(1001, 10011, new LRStageGameCondition { coin = 50 }, null, true, false, r => got = true);
		Until(() => Find<MUCommonPopup>() != null, "the refused result");
		Assert.False(got);
		LRServerAPI.StageGameStart(1001, 10011, false, new System.Collections.Generic.List<int>(), s =>
			LRServerAPI.StageGameResult(1001, 10011, new LRStageGameCondition { coin = 50 }, null, true, false, r => got = true));
		Until(() => got, "the stage's result");
		// the run's 50 coins, the stage's 500 coins and material 140002, and its trophy
		Assert.Equal(coin + 550, GameInfoManager.GetAccount().coin);
		Assert.Equal(trophy + 1, (long)GameInfoManager.GetAccount().trophy);
		Assert.Equal(1, Server.Materials[140002]);
	}

	static LRCharacter DrawNormal()
	{
		LRCharacter drawn = null;
		LRServerAPI.RunCharacterGacha(GachaType.NORMAL, r => drawn = r.character);
		Until(() => drawn != null, "the draw");
		return drawn;
	}

	[Fact]
	public void GachaDuplicateAddsSkillPointsUpToTheMaxSkillLevel()
	{
		// every runner owned: each draw is a duplicate
		foreach (int[] c in Server.Chars.Values)
			c[2] = 1;
		Server.FCoin = 10000;
		// the first step of character_skillup: skill level 2, where the star gauge starts again
		LRCharacter drawn = DrawNormal();
		Assert.Equal(2, drawn.skillLevel);
		Assert.True(drawn.skillExp > 0);
		Assert.Equal(drawn.curSkillExp, drawn.skillExp);
		// points past the top stop at max_skillup's
		foreach (int[] c in Server.Chars.Values)
			c[3] = 10000;
		drawn = DrawNormal();
		Assert.Equal(drawn.maxSkillLevel, drawn.skillLevel);
		Assert.Equal(drawn.curSkillExp, drawn.skillExp);
	}

	[Fact]
	public void OpenSlotPopOpensRelaySlotOneForItsPriceAndTheCharacterMenuSetsItsRunner()
	{
		Server.FRuby = 100;
		Server.Chars[210000][2] = 1;
		bool done = false;
		LRServerAPI.Login(Server.Mid, r => done = true);
		Until(() => done, "the login");
		MUCommonOpenSlotPop.ShowPop(LRRunPosition.RELAY_1);
		Frames(0.5f);
		Click("CommonOpenSlotPop(Clone)/Body/OkayButton");
		Until(() => GameInfoManager.GetAccount().ruby == 100 - GameInfoManager.SecondSlotPrice, "the open slot");
		Assert.Equal(0, GameInfoManager.SecondRunner);
		Assert.Equal(0, Server.Second);
		Assert.Equal(-1, Server.Third);
		LoadScene(4);
		Tap(CharacterItem(210000));
		Frames(0.5f);
		Click("CharacterPop(Clone)/Body/SetButton");
		Frames(0.5f);
		Click("CharacterSetPop(Clone)/Body/Relay1Button");
		Until(() => Find<MUCommonToast>() != null, "the relay toast");
		Assert.Equal(210000, Server.Second);
	}

	[Fact]
	public void GachaPremiumWithTooFewRubiesSaysSoAndWithThirtyDrawsAPremiumCharacter()
	{
		PastTutorials();
		LoadScene(5);
		Click("MUGachaUI/Content/PremiumGachaButton");
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), PopupText());
		Click("CommonPop(Clone)/Body/CancelButton");
		Frames(0.5f);

		Server.FRuby = GameInfoManager.PremiumCharacterGachaPrice;	// the account's earned rubies
		bool done = false;
		LRServerAPI.Login(Server.Mid, r => done = true);
		Until(() => done, "the login");
		Click("MUGachaUI/Content/PremiumGachaButton");
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => GameInfoManager.GetAccount().ruby == 0, "the draw");
		Frames(8f);
		LRCharacter drawn = GameInfoManager.GetAccount().characters.Find(c => c.having && c.gacha == (int)GachaType.PREMIUM);
		Assert.NotNull(drawn);
	}
}
