/*
 * Shows a running gacha-coupon action event with its icon, a countdown, and a mark when the reward
 * can be claimed. The event is handed over once through the ActionEvent setter and is dropped when
 * its end time passes, which hides the button. Clicking it opens the coupon popup that matches the
 * event's category.
 */
using UnityEngine;
using UnityEngine.UI;

public class MULobbyTopGachaEventButton : MonoBehaviour 
{
	[SerializeField]
	private Image normalGachaEventImage;
	[SerializeField]
	private Image premiumGachaEventImage;
	[SerializeField]
	private Text timerText;
	[SerializeField]
	private GameObject mark;
	
	/// <summary>
	/// Stays null until the setter assigns it; UpdateTime resets it to null once pEnd has passed.
	/// </summary>
	private LRActionEvent actionEvent;
	
	private int lastSecond;

	void Start()
	{
		UIEventManager.RegisterListener (UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateEvent);
	}
	
	void OnDestroy()
	{
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateEvent);
	}
	
	void Update()
	{
		// Updates the countdown at most once per whole second of scene time.
		if((int)Time.timeSinceLevelLoad != lastSecond)
		{
			this.UpdateTime ();

			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}
	
	public void OnClickButton()
	{
		// Categories other than the two coupon types do nothing on click.
		if(actionEvent.category == ActionEventCategory.NORMAL_GACHA_COUPON)
		{
			MUNormalGachaCouponPop.ShowPop();
		}
		else if(actionEvent.category == ActionEventCategory.PREMIUM_GACHA_COUPON)
		{
			MUPremiumGachaCouponPop.ShowPop();
		}
	}

	public LRActionEvent ActionEvent
	{
		set
		{
			// Ignores new values while an event is held, so the container's per-second calls don't
			// replace a running event.
			if(actionEvent == null)
			{
				actionEvent = value;
				this.SetData();
			}
		}
	}
	
	private void SetData()
	{
		if(actionEvent != null)
		{
			this.gameObject.SetActive(true);

			normalGachaEventImage.enabled = actionEvent.category == ActionEventCategory.NORMAL_GACHA_COUPON;
			premiumGachaEventImage.enabled = actionEvent.category == ActionEventCategory.PREMIUM_GACHA_COUPON;

			timerText.text = string.Empty;

			// The mark shows for an unclaimed reward once points reach the maximum, for example
			// point 10 with maxPoint 10.
			mark.SetActive(!actionEvent.receiveRewardYn && actionEvent.point >= actionEvent.maxPoint);
			
			this.UpdateTime ();
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
	
	private void UpdateTime()
	{
		if(actionEvent != null)
		{
			if(actionEvent.pEnd > GameInfoManager.CurrentMillis.Millis)
			{
				timerText.text = StringUtil.GetLeftTimeText(actionEvent.pEnd);
			}
			else
			{
				actionEvent = null;
				this.SetData();
			}
		}
	}
	
	/// <summary>
	/// Re-runs SetData on the event already held to refresh its mark and image; it does not fetch a
	/// new event.
	/// </summary>
	private void UpdateEvent(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		this.SetData ();
	}
}
