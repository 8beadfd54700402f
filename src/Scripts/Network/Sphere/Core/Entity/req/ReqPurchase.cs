/// <summary>
/// Purchase request for an item ID together with its pay type.
/// </summary>
public class ReqPurchase : ReqBase
{
	public int itemId;
	public PayType payType;
}
