/*
 * Runtime counterpart of the tutorial trigger prefab. Deserialize reads the base data first, then
 * each tutorial setting by the keys the editor writer uses, and casts the stored ints back to
 * their enums.
 */
using System;

[Serializable]
public class MapObjectTutorialTriggerPrefabData : MapObjectPrefabData
{
	public bool pause;
	public bool lockSwipe;
	public bool unlockSwipe;
	public bool hpLock;
	public TutorialEnum.SWIPEGUIDE swipeGuide;
	public TutorialEnum.UIGUIDE uiGuide;
	public float autoHideTime;
	public TutorialEnum.POSITION tooltip_pos;
	public bool touchToExit;
	public bool skillOn;
	public bool skillOff;
	public bool tutorialEnd;
	public LRLanguage.IUTutorialTextType tutorialText = LRLanguage.IUTutorialTextType.TUTORIAL_IU_TEXT_NONE;
	public TutorialEnum.CHARSTATE state = TutorialEnum.CHARSTATE.Idle;
		
	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);

		pause = reader.GetBool("pause");
		lockSwipe = reader.GetBool("lockSwipe");
		unlockSwipe = reader.GetBool("unlockSwipe");
		hpLock = reader.GetBool("hpLock");
		// These casts accept any stored int, including values that have no named member.
		swipeGuide = (TutorialEnum.SWIPEGUIDE)reader.GetInt("swipeGuide");
		uiGuide = (TutorialEnum.UIGUIDE)reader.GetInt("uiGuide");
		tutorialText = (LRLanguage.IUTutorialTextType)reader.GetInt("tutorialText");
		autoHideTime = reader.GetFloat("autoHideTime");
		state = (TutorialEnum.CHARSTATE)reader.GetInt("state");
		tooltip_pos = (TutorialEnum.POSITION)reader.GetInt("tooltip_pos");
		touchToExit = reader.GetBool("touchToExit");
		skillOn = reader.GetBool("skillOn");
		skillOff = reader.GetBool("skillOff");
		tutorialEnd = reader.GetBool("tutorialEnd");
	}	
	
	/// <summary>
	/// Reports false, as the other trigger data types here do.
	/// </summary>
	public override bool isCanDestroy()
	{
		return false;	
	}
}
