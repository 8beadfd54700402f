/*
 * Popup that shows the current attendance event: a period line and one MUAttendanceItem per day,
 * all read from GameInfoManager.LoginEvent. ShowPop instantiates and shows it, and SetData runs
 * right after the show starts. When hiding completes, the shared LoginEvent is set to null, so the
 * data must be read while it is still set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUAttendanceRewardPop : UEPopup
{
	[SerializeField]
	private Text dateText;

	[SerializeField]
	private MUAttendanceItem[] items;

	[SerializeField]
	private GameObject okayButton;

	public static UEPopup ShowPop()
	{
		MUAttendanceRewardPop instantiateComponent = LRUIManager.GetInstantiateComponent<MUAttendanceRewardPop>(UIComponents.MENU_EVENT_ATTENDANCE_REWARD_POP);
		instantiateComponent.Show();
		return instantiateComponent;
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(onCompleteParms);
		GameInfoManager.LoginEvent = null;
	}

	public void OnClickOkay()
	{
		this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}

	public void Show()
	{
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.SetData();
	}

	private void SetData()
	{
		string text = LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME);
		// The header is the localized period label followed directly by the from-to term text.
		this.dateText.text = string.Format("{0}{1}", text, StringUtil.GetTermText(GameInfoManager.LoginEvent.from, GameInfoManager.LoginEvent.to, false, true));
		for (int i = 0; i < this.items.Length; i++)
		{
			this.items[i].LRLoginEvent = GameInfoManager.LoginEvent.events[i];
			// point is 1-based. With point 3, items 0 and 1 are done, item 2 is shown with the
			// animated stamp, and later items stay off. events needs at least items.Length
			// entries.
			this.items[i].SetState(i < GameInfoManager.LoginEvent.point - 1, i == GameInfoManager.LoginEvent.point - 1);
		}
	}
}
