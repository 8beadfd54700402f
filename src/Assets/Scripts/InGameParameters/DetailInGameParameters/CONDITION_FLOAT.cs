// Index into InGameConditionParameters.conditionFloatPart, named after its properties.
public enum CONDITION_FLOAT
{
	scorePartIGP = 0,
	distanceIGP = 1,
	distanceSkillIGP = 2,
	distanceShieldIGP = 3,
	distanceMagneticIGP = 4,
	distanceGiantIGP = 5,
	distanceFeverIGP = 6,
	pTimeIGP = 7,
	pTimeSkillIGP = 8,
	pTimeShieldIGP = 9,
	pTimeMagneticIGP = 10,
	pTimeGiantIGP = 11,
	pTimeFeverIGP = 12,
	pTimeTrapIGP = 13,
	goldIGP = 14,
	bossKillGoldIGP = 15,
}
