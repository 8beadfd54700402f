/// <summary>
/// Ruby purchase request naming a product number and a location string.
/// </summary>
public class ReqPurchaseByRuby : ReqBase
{
    public string productNo;
    public string location;
}
