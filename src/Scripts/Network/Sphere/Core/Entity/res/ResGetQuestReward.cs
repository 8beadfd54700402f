/// <summary>
/// Quest reward response returning updated currency and experience objects.
/// </summary>
public class ResGetQuestReward : ResBase
{
    public LRCurrency currency;

    public LRExp exp;
}
