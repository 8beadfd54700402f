// What one in-game tutorial step shows (built from a map tutorial trigger), read by IUTutorialPop / IUTutorialImagePop.
public class IUTutorialEventData
{
	public bool isPuase;
	public bool isTouch;
	public bool isTouchExit;
	public bool isTilt;		// tilt guide; map triggers have none
	public TutorialEnum.SWIPEGUIDE swipeGuide;
	public TutorialEnum.UIGUIDE uiGuide;
	public TutorialEnum.POSITION tooltipPosition;
	public TutorialEnum.CHARSTATE state;
	public LRLanguage.IUTutorialTextType message;
	public float autoHideTime;
	public LRTutorialType type = LRTutorialType.NONE;

	public IUTutorialEventData(MapObjectTutorialTriggerPrefabData trigger)
	{
		isPuase = trigger.pause;
		isTouch = trigger.uiGuide == TutorialEnum.UIGUIDE.SKILL_ICON && trigger.skillOn;	// touch the skill button to go on
		isTouchExit = trigger.touchToExit;
		swipeGuide = trigger.swipeGuide;
		uiGuide = trigger.uiGuide;
		tooltipPosition = trigger.tooltip_pos;
		state = trigger.state;
		message = trigger.tutorialText;
		autoHideTime = trigger.autoHideTime;
		if (trigger.tutorialEnd && InGameParameters.IsTutorial)
		{
			type = (LRTutorialType)InGameParameters.TutorialNumber;
		}
	}
}
