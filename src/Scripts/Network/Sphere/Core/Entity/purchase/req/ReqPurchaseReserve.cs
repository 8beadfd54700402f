/// <summary>
/// Purchase reservation request with a product type, currency, price, store code and key.
/// </summary>
public class ReqPurchaseReserve : ReqBase
{
    public LRShopProductType productId;
    public string currency;
    public string price;
    public string appStoreCode;
    public string key;
}
