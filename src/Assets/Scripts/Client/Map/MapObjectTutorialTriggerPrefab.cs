/*
 * Editor-side tutorial trigger. Its inspector fields describe what a tutorial step does when it is
 * reached: pausing, swipe locks, guides, tooltip text and position, character state, and skill
 * toggles. Serialize writes every field after the base prefab data under fixed keys.
 * MapObjectTutorialTriggerPrefabData.Deserialize reads them back by the same keys.
 */
using UnityEngine;

public class MapObjectTutorialTriggerPrefab : MapObjectPrefab
{	
	[Comment("화면 일시정지")]
	public bool pause;
	[Comment("조작 잠금")]
	public bool lockSwipe;
	[Comment("조작 잠금 해제")]
	public bool unlockSwipe;
	[Comment("체력 감소 막기")]
	public bool hpLock;
	[Comment("Swipe 설명 표시")]
	public TutorialEnum.SWIPEGUIDE swipeGuide;
	[Comment("화면상의 항목 설명")]
	public TutorialEnum.UIGUIDE uiGuide;
	[Comment("자동 숨김 시간(0 = 무한)")]
	public float autoHideTime;
 	[Comment("말풍선 위치, 말풍선 없으면 작동X")]
	public TutorialEnum.POSITION tooltip_pos;
	[Comment("터치버튼 생성")]
	public bool touchToExit;
	[Comment("스킬 켜기")]
	public bool skillOn;
	[Comment("스킬 막기")]
	public bool skillOff;
	[Comment("튜토리얼 종료")]
	public bool tutorialEnd;
	[Comment("말풍선 텍스트")]
	public LRLanguage.IUTutorialTextType tutorialText = LRLanguage.IUTutorialTextType.TUTORIAL_IU_TEXT_NONE;
	[Comment("캐릭터 행동(표정 또는 상태)")]
	public TutorialEnum.CHARSTATE state = TutorialEnum.CHARSTATE.Idle;
	
	public override MapObjectTypeID GetTypeID()
	{
		return MapObjectTypeID.MapObjectTutorialTriggerPrefab_ID;
	}	
	
		
	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);

		writer.AddBool("pause", pause);
		writer.AddBool("lockSwipe", lockSwipe);
		writer.AddBool("unlockSwipe", unlockSwipe);
		writer.AddBool("hpLock", hpLock);
		// Enums are written as their int values, so renumbering an enum member changes what saved
		// maps load as.
		writer.AddInt("swipeGuide", (int)swipeGuide);
		writer.AddInt("uiGuide", (int)uiGuide);
		writer.AddInt("tutorialText", (int)tutorialText);
		writer.AddFloat("autoHideTime", autoHideTime);
		writer.AddInt("state",(int)state);		
		writer.AddInt("tooltip_pos",(int)tooltip_pos);
		writer.AddBool("touchToExit", touchToExit);
		writer.AddBool("skillOn", skillOn);
		writer.AddBool("skillOff", skillOff);
		writer.AddBool("tutorialEnd", tutorialEnd);
	}	
	
}
