/*
 * Shows a stamp card for the normal gacha coupon action event, where one stamp and background
 * lights up per point earned. ShowPop instantiates the popup and calls Show, which draws the
 * current state through SetData. Once the points reach maxPoint and the reward is unclaimed,
 * SetData sets isComplete and starts the touch guide. OnClickGetReward then asks the server for
 * the reward. On reply it updates the event's flags and calls SetData again, so the card redraws
 * as checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUNormalGachaCouponPop : UEPopup
{
    [SerializeField]
	private Text dateText;

	[SerializeField]
	private Image[] bgImages;

	[SerializeField]
	private Image[] stampImages;

	[SerializeField]
	private GameObject rotateEffectObject;

	[SerializeField]
	private GameObject checkedObject;

	[SerializeField]
	private MUTouchGuide touchGuide;

	[SerializeField]
	private Sprite doneBgImage;

	[SerializeField]
	private Sprite normalBgImage;

	// Members

	private LRActionEvent actionEvent;
	/// <summary>
	/// True only while point &gt;= maxPoint and the reward has not been received; it gates
	/// OnClickGetReward.
	/// </summary>
	private bool isComplete;

	// Functions

	public static UEPopup ShowPop()
	{
		MUNormalGachaCouponPop popup;

		popup = LRUIManager.GetInstantiateComponent<MUNormalGachaCouponPop>(UIComponents.MENU_EVENT_NORMAL_GACHA_COUPON_POP);
		popup.Show();

		return popup;
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(onCompleteParms);
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION);
	}

	public void OnClickGetReward()
	{
		if (isComplete)
		{
			// Cleared before the request, so extra taps during the server round trip send nothing;
			// SetData recomputes it after the reply.
			isComplete = false;
			touchGuide.Stop();

			LRServerAPI.getEventReward(this.actionEvent.eventId, this.actionEvent.category.ToString(), (resp) =>
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_v_cheer));

				MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.EV_GACHA_COUPON_REWARD_POP_MESSAGE));
				// Raises the local unread message count by one and fires UpdateMessageState so
				// listeners can refresh their message state.
				GameInfoManager.SetUnReadMessageCount(GameInfoManager.GetUnReadMessageCount() + 1);
				UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMessageState);
				// Flags are set on the event object held here before SetData runs. With
				// receiveRewardYn true, isComplete comes out false, the rotate effect hides and
				// checkedObject shows.
				this.actionEvent.completeYn = true;
				this.actionEvent.receiveRewardYn = true;
				UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateActionEvents);
				SetData();
			});
		}
	}

	public void Show()
	{
		base.Show(DEFAULT_TWEEN_DURATION);

		SetData();
	}


	private void SetData()
	{
		actionEvent = GameInfoManager.GetActionEvent(ActionEventCategory.NORMAL_GACHA_COUPON);

		if (actionEvent != null)
		{
			string termText = LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME);

			dateText.text = string.Format("{0}{1}", termText, StringUtil.GetTermText(actionEvent.pStart, actionEvent.pEnd, false, true));

			for (int i = 0; i < stampImages.Length; ++i)
			{
				// Stamp i shows when i < point; with point 3, stamps 0, 1 and 2 are on and the
				// rest are off.
				stampImages[i].enabled = i < actionEvent.point;
			}

			for (int i = 0; i < bgImages.Length; ++i)
			{
				bgImages[i].sprite = i < actionEvent.point ? doneBgImage : normalBgImage;
			}

			// For example, point 7, maxPoint 7 and no reward received gives true; once
			// receiveRewardYn is set it stays false.
			this.isComplete = !actionEvent.receiveRewardYn && actionEvent.point >= actionEvent.maxPoint;
			rotateEffectObject.SetActive(isComplete);
			if (isComplete)
			{
				touchGuide.Play();
			}
			checkedObject.SetActive(actionEvent.receiveRewardYn);
		}

	}
}
