public class ResBeginnerHeartRefill : ResBase
{
	public LRCurrency currency;
}
