/*
 * Shows a text notice with a title, a body and one of three character images chosen by the notice
 * type, plus an option to hide it for the rest of the day. Show opens the popup and fills it. When
 * the hide finishes with the option checked, the eventId is appended to the same
 * DONT_SHOW_TODAY_LIST preference that the image notice writes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MUCommonNoticsTextPop : UEPopup
{
	[SerializeField]
	private Text titleText;
	[SerializeField]
	private Text contentText;
	[SerializeField]
	private GameObject chekced;
	[SerializeField]
	private GameObject goButtonObject;
	[SerializeField]
	private GameObject[] characters;
	private bool donShowToday;
	private LRTextNotice notics;
	/// <summary>
	/// Returns the created popup to the caller.
	/// </summary>
	public static UEPopup ShowPop(LRTextNotice notics)
	{
		MUCommonNoticsTextPop instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonNoticsTextPop>(UIComponents.MENU_CM_NOTICS_TEXT_POP);
		instantiateComponent.Show(notics);
		return instantiateComponent;
	}
	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(null);
		// The don't-show choice is saved only once the popup has fully hidden.
		if (this.donShowToday)
		{
			this.AddDonShowList();
		}
	}
	public void OnClicClose()
	{
		if (!this.CompleteShow)
		{
			return;
		}
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void OnClickDonShowToday()
	{
		this.donShowToday = !this.donShowToday;
		this.chekced.SetActive(this.donShowToday);
	}
	/// <summary>
	/// Go hides the popup the same way close does, and is ignored until the show has completed.
	/// </summary>
	public void OnClickGo()
	{
		if (!this.CompleteShow)
		{
			return;
		}
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void Show(LRTextNotice notics)
	{
		// The open tween starts before the text is filled, whereas the image notice opens only
		// after its download has finished.
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.notics = notics;
		this.SetData();
	}
	private void SetData()
	{
		this.titleText.text = this.notics.title;
		this.contentText.text = this.notics.desc;
		// Exactly one of the three character objects is active for INFO, POSITIVE or NEGATIVE. Any
		// other type leaves them as they were.
		switch (this.notics.type)
		{
		case NoticeCharType.INFO:
			this.characters[0].SetActive(true);
			this.characters[1].SetActive(false);
			this.characters[2].SetActive(false);
			break;
		case NoticeCharType.POSITIVE:
			this.characters[0].SetActive(false);
			this.characters[1].SetActive(true);
			this.characters[2].SetActive(false);
			break;
		case NoticeCharType.NEGATIVE:
			this.characters[0].SetActive(false);
			this.characters[1].SetActive(false);
			this.characters[2].SetActive(true);
			break;
		}
		this.chekced.SetActive(this.donShowToday);
		this.goButtonObject.SetActive(this.notics.useShortcut);
	}
	private void AddDonShowList()
	{
		List<string> donShowList = StringUtil.StringToArray(MUPreference.GetString(LRPreferType.DONT_SHOW_TODAY_LIST), ',');
		donShowList.Add(this.notics.eventId.ToString());
		MUPreference.SetString(LRPreferType.DONT_SHOW_TODAY_LIST, StringUtil.ArrayToString(donShowList, ','));
	}
}
