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
}
