/*
 * The upgrade popup records the account level in preferences after its show tween ends, then
 * raises UpdateUserEffectState. It shows the upgrade tutorial only for accounts above level 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUUpgradePop : UEPopup
{
	public static void ShowPop()
	{
		MUUpgradePop pop = LRUIManager.GetInstantiateComponent<MUUpgradePop>(UIComponents.MENU_UPGRADE_POP);
		pop.Show();
	}

	protected override void OnCompleteShow (object[] onCompleteParms)
	{
		base.OnCompleteShow (onCompleteParms);
		MUPreference.SetInt(LRPreferType.CHECK_USER_UPGRADE, (int)GameInfoManager.GetAccount().level);
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateUserEffectState);
	}

	public void OnClickClose()
	{
		// A close request is ignored until the show tween has finished, so the level is recorded
		// before the popup can close.
		if(!CompleteShow)
		{
			return;
		}
		
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	new public void Show()
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);
		if((int)GameInfoManager.GetAccount().level > 1)
		{
			LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_UPGRADE_POP);
		}
	}
}
