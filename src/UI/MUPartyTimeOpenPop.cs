/*
 * A popup announcing that party time has opened; showing it plays the open sound, and confirming
 * hides it, opens the party time popup on its default tab and raises UpdatePartyTimeState.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeOpenPop : UEPopup
{
	public static UEPopup ShowPop()
	{
		MUPartyTimeOpenPop obj = LRUIManager.GetInstantiateComponent<MUPartyTimeOpenPop>(UIComponents.MENU_PT_OPEN_POP);
		obj.Show();
		
		return obj;
	}
	
	public void OnClickOkay()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
		
		MUPartyTimePop.ShowPop();
		
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdatePartyTimeState);
	}
	
	public new void Show()
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_partytime_open));
	}
}
