/// <summary>
/// Purchase response that returns only the resulting currency object.
/// </summary>
public class ResPurchase : ResBase
{
    public LRCurrency currency;
}
