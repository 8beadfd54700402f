// A timed game event (sales, coin bonus, unlimited heart/key ...).
public class LRGameEvent
{
	public const float BOOST_ITEM_SALE_RATE = 0.5f;
	public const float REVIVE_ITEM_SALE_RATE = 0.5f;
	public const float EVENT_COIN_30_RATE = 0.3f;
	public const float EVENT_COIN_50_RATE = 0.5f;
	public const float PARTY_COIN_RATE = 0.3f;

	public GameEventCategory category;
	public int value;
	public long pStart;
	public long pEnd;
}
