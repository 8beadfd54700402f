public class ReqCoolTimeItemInfo : ReqBase
{
	public int itemId;
}
