/*
 * The settings menu popup shows the build version and opens the notice or help boards, the
 * language popup and the purchase info popup. When its hide tween finishes, it stops the
 * background music if music playback is switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSettingPop : UEPopup
{
	private const float TWEEN_DURATION = 0.4f;

	[SerializeField]
	private Text versionText;

	public static void ShowPop()
	{
		MUSettingPop pop = LRUIManager.GetInstantiateComponent<MUSettingPop>(UIComponents.MENU_SETTING_POP);
		pop.Show();
	}

	/// <summary>
	/// The base hide completion is given null, not the parameters passed in. After that, the BGM is
	/// stopped when IsMusicPlay is false.
	/// </summary>
	protected override void OnCompleteHide (object[] onCompleteParms)
	{
		base.OnCompleteHide (null);
		if(!SoundManager.Instance.IsMusicPlay)
		{
			SoundManager.Instance.StopBGM();
		}
	}

	new public void Show()
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);
		// The version label is refreshed on every Show.
		versionText.text = LRVersionManager.BuildVersion;
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	public void OnClickNotice()
	{
		LineManager.ShowLineBoard(LGBoardCategory.notice);
	}

	public void OnClickHelp()
	{
		LineManager.ShowLineBoard(LGBoardCategory.help);
	}

	public void OnClickHowToPlay()
	{
	}

	public void OnClickLanguage()
	{
		MUSettingLanguagePop.ShowPop();
	}

	public void OnClickPurchaseInfo()
	{
		MUSettingPurchaseInfoPop.ShowPop();
	}
}
