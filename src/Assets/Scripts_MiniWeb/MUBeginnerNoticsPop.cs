/*
 * Popup showing one of two beginner notices, chosen by the BeginnerNoticsType passed to ShowPop.
 * Show stores the type and SetData picks which canvas group is visible. For Activate, okay just
 * closes the popup. For any other type, okay first asks the server for a heart refill, records the
 * beginner-heart preference, and only then closes.
 */
using UnityEngine;

public class MUBeginnerNoticsPop : UEPopup
{
	[SerializeField]
	private CanvasGroup activateCanvasGroup;

	[SerializeField]
	private CanvasGroup heartRechargeCanvasGroup;

	private BeginnerNoticsType type;

	public static UEPopup ShowPop(BeginnerNoticsType type)
	{
		MUBeginnerNoticsPop instantiateComponent = LRUIManager.GetInstantiateComponent<MUBeginnerNoticsPop>(UIComponents.MENU_EVENT_BEGINNER_NOTICS_POP);
		instantiateComponent.Show(type);
		return instantiateComponent;
	}

	public void OnClickOkay()
	{
		if (this.type == BeginnerNoticsType.Activate)
		{
			this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
		}
		else
		{
			// The popup stays open until the server callback arrives, and the preference is
			// written only inside that callback.
			LRServerAPI.getRefillHeart(delegate(ResBeginnerHeartRefill resp)
			{
				MUPreference.SetBool(LRPreferType.BEGINNER_HEART, true);
				this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
			});
		}
	}

	public void Show(BeginnerNoticsType type)
	{
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.type = type;
		this.SetData();
	}

	/// <summary>
	/// Only Activate and HeartRecharge set alphas; any other type leaves both canvas groups as they
	/// were.
	/// </summary>
	private void SetData()
	{
		BeginnerNoticsType beginnerNoticsType = this.type;
		if (beginnerNoticsType != BeginnerNoticsType.Activate)
		{
			if (beginnerNoticsType == BeginnerNoticsType.HeartRecharge)
			{
				this.activateCanvasGroup.alpha = 0f;
				this.heartRechargeCanvasGroup.alpha = 1f;
			}
		}
		else
		{
			this.activateCanvasGroup.alpha = 1f;
			this.heartRechargeCanvasGroup.alpha = 0f;
		}
	}
}
