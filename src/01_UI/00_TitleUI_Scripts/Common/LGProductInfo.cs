/// <summary>
/// Holds the plain fields describing one purchasable product: a numeric price and a display price,
/// an identifier, a currency and a location.
/// </summary>
public class LGProductInfo {
	
	public double price = 0;
	public string productId = string.Empty;
	public string currency = string.Empty;
	public string displayPrice = string.Empty;
	public string location = string.Empty;
}
