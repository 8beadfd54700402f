using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's texts in each of its five languages, picked by the saved preference.
public class LocalizationTests
{
	public LocalizationTests()
	{
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "LineRushTests", "l10n");
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void GetTextAnswersInTheChosenLanguage()
	{
		var seen = new System.Collections.Generic.HashSet<string>();
		foreach (LRLanguageCode code in new[] { LRLanguageCode.KO, LRLanguageCode.JA, LRLanguageCode.EN, LRLanguageCode.TH, LRLanguageCode.ZH })
		{
			MUPreference.SetLanguage(code);
			string text = LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOGIN_TO_LINE);
			Assert.False(string.IsNullOrEmpty(text));
			seen.Add(text);
		}
		Assert.Equal(5, seen.Count);
		MUPreference.SetLanguage(LRLanguageCode.EN);
		Assert.Contains("LINE", LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOGIN_TO_LINE));
	}

	[Fact]
	public void FixedLabelsFollowTheChosenLanguage()
	{
		GameTest.Login("l10n-labels");
		MUPreference.SetLanguage(LRLanguageCode.JA);
		MUSettingPop.ShowPop();
		GameTest.Frames(0.5f);
		Assert.Equal("効果音", GameTest.Text("SettingPop(Clone)/Body/SoundFx/Label"));
		MUPreference.SetLanguage(LRLanguageCode.EN);
		UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<MUSettingPop>().gameObject);
		MUSettingPop.ShowPop();
		GameTest.Frames(0.5f);
		Assert.Equal("SOUND FX", GameTest.Text("SettingPop(Clone)/Body/SoundFx/Label"));
	}
}
