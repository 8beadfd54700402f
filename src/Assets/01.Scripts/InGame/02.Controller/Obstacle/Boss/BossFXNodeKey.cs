// Effect anchors of a boss prefab (children named after the key); CtrlBossBase looks up keys 1..8.
public enum BossFXNodeKey
{
	None = 0,
	D_Bottom,
	D_LHand,
	D_RHand,
	D_OneHand,
	D_Rocket_L,
	D_Rocket_R,
	Attack_Taget,
	Boss_Sit,
}
