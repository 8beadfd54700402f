using UnityEngine;
using System.Collections;

// In-game tutorial steps: a tutorial trigger of the map (TutorialStart) opens the guide popup for it.
public class IUTutorialManager : GameObjectSingleton<IUTutorialManager>
{
	// The tutorial being played was already done: it is a replay the player may leave.
	public bool IS_AUTO_PLAY;
	// The tutorial of this run has been finished (sent with the result).
	public bool IS_DONE;

	IEnumerator Start()
	{
		IS_AUTO_PLAY = InGameParameters.IsTutorial && LRTutorialManager.IsDoneTutorial((LRTutorialType)InGameParameters.TutorialNumber);
		IS_DONE = false;

		while (GameObjectSingleton<EventManager>.Loaded == false)
		{
			yield return null;
		}

		EventManager.RegisterListener(EventManager.EVENTTYPE.TutorialStart, OnTutorialStart);
	}

	protected override void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.TutorialStart, OnTutorialStart);
		base.OnDestroy();
	}

	void OnTutorialStart(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		MapObjectTutorialTriggerPrefabData trigger = pars[0].GetObject<MapObjectTutorialTriggerPrefabData>();
		IUTutorialEventData data = new IUTutorialEventData(trigger);

		if (data.uiGuide == TutorialEnum.UIGUIDE.SWIPE || data.uiGuide == TutorialEnum.UIGUIDE.SALLY)
		{
			IUTutorialImagePop.ShowPop(data);
		}
		else
		{
			IUTutorialPop.ShowPop(data);
		}
	}
}
