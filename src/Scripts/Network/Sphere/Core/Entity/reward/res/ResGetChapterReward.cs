/// <summary>
/// Chapter reward response returning currency, the reward and chapter state.
/// </summary>
public class ResGetChapterReward : ResBase
{
    public LRCurrency currency;

    public LRReward reward;

    public LRChapter chap;
}

/// <summary>
/// Currency item response splitting ruby, coin, heart and key into paid and free integers.
/// </summary>
public class ResGetCurrencyItem : ResBase
{
    public int paidRuby;
    public int freeRuby;
    public int paidCoin;
    public int freeCoin;
    public int paidHeart;
    public int freeHeart;
    public int paidKey;
    public int freeKey;
}
