// A booster: amount from the server, the rest from instant_item_info and product.
public class LRBoostItem
{
	public int itemId;
	public int amount;

	public string name;
	public string desc;
	public string shortDesc;
	public float skillValue1;
	public float skillValue2;
	public LRBoosterType boosterType;
	public PayType payType;
	public int price;

	public override string ToString()
	{
		return string.Format("{0} {1} x{2}", itemId, name, amount);
	}
}
