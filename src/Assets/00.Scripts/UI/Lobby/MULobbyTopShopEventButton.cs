/*
 * Shows a running unlimited-heart or unlimited-key shop event with a countdown to its end. A click
 * opens the matching special shop, unless that unlimited item is already active. The event is set
 * once through the GameEvent setter, and when its end time passes the event is dropped and the
 * button hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class MULobbyTopShopEventButton : MonoBehaviour
{
	[SerializeField]
	private Text timerText;

	private LRGameEvent gameEvent;

	private int lastSecond;

	public void OnClickButton()
	{
		if(gameEvent != null)
		{
			if(gameEvent.category == GameEventCategory.UNLIMITED_HEART)
			{
				// A cool-time date above 0 means the unlimited heart is already in use, so a toast
				// is shown instead of the shop.
				if(GameInfoManager.GetCoolTime (LRCoolTimeItemType.UNLIMITED_HEART).date > 0)
				{
				    MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_ALREADY_USING), 1.5f);
				}
				else
				{
					MUSpecialHeartShopPop.ShowPop();
				}
			}
			else if(gameEvent.category == GameEventCategory.UNLIMITED_KEY)
			{
				if(GameInfoManager.GetCoolTime (LRCoolTimeItemType.UNLIMITED_KEY).date > 0)
				{
					MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_ALREADY_USING), 1.5f);
				}
				else
				{
					MUSpecialKeyShopPop.ShowPop();
				}
			}
		}
	}

	public LRGameEvent GameEvent
	{
		set
		{
			// A new event is taken only after the held one has expired and been cleared in
			// UpdateTime.
			if(gameEvent == null)
			{
				gameEvent = value;
				this.SetData();
			}
		}
	}

	private void Update()
	{
		if((int)Time.timeSinceLevelLoad != lastSecond)
		{
			this.UpdateTime ();

			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	private void SetData()
	{
		if(gameEvent != null)
		{
			this.gameObject.SetActive(true);

			timerText.text = string.Empty;

			this.UpdateTime ();
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	private void UpdateTime()
	{
		if(gameEvent != null)
		{
			if(gameEvent.pEnd > GameInfoManager.CurrentMillis.Millis)
			{
				timerText.text = StringUtil.GetLeftTimeText(gameEvent.pEnd);
			}
			else
			{
				// Clearing the event before calling SetData makes it hide the button, and lets the
				// next event be assigned.
				gameEvent = null;
				this.SetData();
			}
		}
	}
}
