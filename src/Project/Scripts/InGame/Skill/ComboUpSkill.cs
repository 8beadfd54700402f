/*
 * Holds combo bonuses as static fields, so every instance and the static getters share one copy.
 * ReceiveSkillEnable stores the keep time or the bonus count from the event's first parameter.
 * Awake, Initialize, SkillDisable and CleanUp all reset the three values to zero.
 */
using UnityEngine;

public class ComboUpSkill : SkillBase {
	
	static float CharKeepTime;
	static float ComboKeepTimeAdd = 0;

	static float ComboBonusCount;

	protected override void Awake(){
		base.Awake();
		skillType = SkillType.ComboUpSkill;
		listItemEventType.Add(SkillEventManager.SkillEventType.CharPinkOnepieceCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharWatchBrown);

		ComboKeepTimeAdd = 0.0f;
		CharKeepTime = 0.0f;
		ComboBonusCount = 0.0f;
	}
	
	public override void Initialize(){
		base.Initialize();
		ComboKeepTimeAdd = 0.0f;
		CharKeepTime = 0.0f;
		ComboBonusCount = 0.0f;
	}
	
	public override void Reset(){
	}
	
	public override void SkillEnable(float time = -1){
		base.SkillEnable(time);
	}
	
	public override void SkillDisable(){
		base.SkillDisable();     
		ComboKeepTimeAdd = 0.0f;
		CharKeepTime = 0.0f;
		ComboBonusCount = 0.0f;
	}
	
	public override void CleanUp(){
		base.CleanUp();
		ComboKeepTimeAdd = 0.0f;
		CharKeepTime = 0.0f;
		ComboBonusCount = 0.0f;
	}
	
	protected override void ReceiveSkillEnable (SkillEventManager.SkillEventType type, params EventParam[] pars){
		base.ReceiveSkillEnable(type, pars);

		switch(type){
		case SkillEventManager.SkillEventType.CharPinkOnepieceCony:
			CharKeepTime = pars[0].fval;
			break;
		case SkillEventManager.SkillEventType.CharWatchBrown:
			ComboBonusCount = pars[0].fval;			
			break;        
		}
	}

	static public float GetComboSkillCount(){
		return ComboBonusCount;
	}

	/// <summary>
	/// Consumes the character keep time. For example, with CharKeepTime 1.5 and no added time, the
	/// first call returns 1.5 and the next returns 0.
	/// </summary>
	static public float GetComboKeepTime(){
		float rtnCharKeepTime = CharKeepTime;

		CharKeepTime = 0.0f;

		return ComboKeepTimeAdd + rtnCharKeepTime;
	}

	private void addComboKeepTime(float addDuration){
		ComboKeepTimeAdd += addDuration;
	}
}
