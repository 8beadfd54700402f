// State of the character skill, sent as parameter 0 of the CharSkillState event.
// A raw 1 (HUD button) means SkillEnable and a raw 5 (shield broken, random item used) means SkillOff.
public enum CharSkillState
{
	SkillStop = 0,
	SkillEnable = 1,
	ConditionStart,
	ConditionComplete,
	SkillReady = ConditionComplete,
	SkillOn,
	SkillOff,
}
