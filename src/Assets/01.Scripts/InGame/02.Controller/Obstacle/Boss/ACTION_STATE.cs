// Boss action: the "ActionState" parameter of the boss animators; the name is also the animator state name.
public enum ACTION_STATE
{
	None = 0,
	Idle,
	Appear,
	AppearEnd,
	IngameStart,
	Attack,
	AttackFail,
	Attack_Laser_00,
	Attack_Laser_01,
	Attack_Laser_02,
	Attack_Laser_03,
	LineChange,
	Damage,
	SpecialAttack_Start,
	SpecialAttack_Idle,
	SpecialAttack_Play,
	SpecialAttack_End,
	Runaway,
	Victory,
	Die_Start,
}
