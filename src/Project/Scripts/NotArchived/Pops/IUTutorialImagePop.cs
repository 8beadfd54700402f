/*
 * Shows an in-game tutorial image popup chosen by the data's UI guide, with the swipe image for
 * any guide other than SALLY. Once fully shown, it pauses play and drops the time scale to a tiny
 * nonzero value. Once hidden, it resumes play at normal time scale. The close button hides it with
 * the default tween duration.
 */
using UnityEngine;

public class IUTutorialImagePop : UEPopup {

	private const float PAUSE_TIME_SCALE = 0.0000000001f;
	private const float NORMAL_TIME_SCALE = 1f;

	public static void ShowPop(IUTutorialEventData data) {
		UIComponents uiComponents = UIComponents.INGAME_COMMON_TUTORIAL_IMAGE_SWIPE;
		switch(data.uiGuide) {
			case TutorialEnum.UIGUIDE.SWIPE:
				uiComponents = UIComponents.INGAME_COMMON_TUTORIAL_IMAGE_SWIPE;
				break;
			case TutorialEnum.UIGUIDE.SALLY:
				uiComponents = UIComponents.INGAME_COMMON_TUTORIAL_IMAGE_SALLY;
				break;
		}
		LRUIManager.GetInstantiateComponent<IUTutorialImagePop>(uiComponents).Show(data);
	}

	public void Show(IUTutorialEventData data) {
		base.Show(DEFAULT_TWEEN_DURATION);
	}

	protected override void OnCompleteShow(object[] onCompleteParms = null) {
		base.OnCompleteShow(onCompleteParms);

		InGameManager.SetPlayStatePause();
		InGameManager.SetTimeScale(PAUSE_TIME_SCALE);
	}

	protected override void OnCompleteHide(object[] onCompleteParms = null) {
		base.OnCompleteHide(onCompleteParms);

		InGameManager.SetPlayStatePlaying();
		InGameManager.SetTimeScale(NORMAL_TIME_SCALE);
	}

	public void OnClickClose() {
		Hide(DEFAULT_TWEEN_DURATION);
	}
}
