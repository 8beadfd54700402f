// An item of a drop group, from drop_detail.
public class LRRandomItem
{
	public int product_id;
	public int amount;
	public int rate;
	public string prefabPath;
	public string prefabName;
}
