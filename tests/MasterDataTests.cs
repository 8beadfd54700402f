using System.IO;
using UnityEngine;
using Xunit;

// The master data shipped with the game, read through GameInfoDB in the player's language.
public class MasterDataTests
{
	public MasterDataTests()
	{
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "LineRushTests", "master");
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void CharacterAndThemeAreFilledInTheChosenLanguage()
	{
		MUPreference.SetLanguage(LRLanguageCode.EN);
		LRCharacter en = GameInfoDB.GetCharacter(new LRCharacter(200004));
		Assert.NotNull(en);
		Assert.False(string.IsNullOrEmpty(en.name));
		Assert.True(en.maxLevel > 1 && en.hp > 0);
		Assert.Equal(4, en.lvUpMatList.Count);
		Assert.NotNull(en.skill);

		MUPreference.SetLanguage(LRLanguageCode.JA);
		LRCharacter ja = GameInfoDB.GetCharacter(new LRCharacter(200004));
		Assert.NotEqual(en.name, ja.name);

		Assert.False(string.IsNullOrEmpty(GameInfoDB.GetThemeInfo(new LRTheme(0)).name));
	}

	[Fact]
	public void UnknownIdsGiveNothing()
	{
		Assert.Null(GameInfoDB.GetCharacter(new LRCharacter(999999)));
		Assert.Null(GameInfoDB.GetThemeInfo(new LRTheme(9999)));
	}
}
