/*
 * Shows a static help popup through LRUIManager with the default tween, and its close button plays
 * the hide tween.
 */
using UnityEngine;
using UnityEngine.UI;


public class MUCharacterHelpPop :  UEPopup
{
	public static void ShowPop ()
	{
		LRUIManager.GetInstantiateComponent<MUCharacterHelpPop>( UIComponents.MENU_CHARACTER_HELP_POP ).Show ( DEFAULT_TWEEN_DURATION, true );
	}

	public void OnClickClose()
	{
		this.Hide ( DEFAULT_TWEEN_DURATION, true );
	}
}
