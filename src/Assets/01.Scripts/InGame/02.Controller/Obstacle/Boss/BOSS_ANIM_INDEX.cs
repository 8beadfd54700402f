// Index of a boss animator in CtrlBossBase.listAnimator: body, then face.
public enum BOSS_ANIM_INDEX
{
	MAIN = 0,
	SUB = 1,
}
