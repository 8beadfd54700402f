// A shop product (price list of /api/game/gameinfo).
public class LRShopInfo
{
	public LRShopProductType type;
	public int price;
	public LRReward reward;
	public int oldAmount;
	public int bonus;
	public string billing;
}
