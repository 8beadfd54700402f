// What an ObstacleItemBossCoin drop gives.
public enum BossCoinType
{
	NormalCoin,
	RainBowCoin,
	GoldBullion,
	Capsule,
	BigPotion,
	SmallPotion,
}
