/// <summary>
/// Request payload extending ReqBase with a single product ID string.
/// </summary>
public class ReqCurrency : ReqBase
{
	public string productId;
}
