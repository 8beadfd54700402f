/// <summary>
/// None is -1; members count up from 0, so Max is 14, one past EventItem.
/// </summary>
public enum InGameItemType
{
	None = -1,
	MagnetItem,
	DoubleCoinItem,
	ShieldItem,
	Minigame_Giant,
	FeverItem,
	TiltShipItem,
	GiantItem,
	HealingItem,
	SallyItem,
	BlueCakeItem,
	BombItem,
	SkillReady,
	TimeReduce,
	EventItem,
	Max
}
