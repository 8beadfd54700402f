/// <summary>
/// Beginner info popup that ShowPop instantiates and shows, and that closes from its close button.
/// </summary>
public class MUBeginnerInfoPop : UEPopup
{
	public static void ShowPop()
	{
		LRUIManager.GetInstantiateComponent<MUBeginnerInfoPop>(UIComponents.MENU_EVENT_BEGINNER_INFO_POP).Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}

	public void OnClickClose()
	{
		this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
}
