/// <summary>
/// Ruby purchase response returning the resulting currency object.
/// </summary>
public class ResPurchaseByRuby : ResBase
{
    public LRCurrency currency;
}
