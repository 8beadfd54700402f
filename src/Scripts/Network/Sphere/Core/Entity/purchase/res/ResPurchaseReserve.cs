/// <summary>
/// Reservation response returning the order ID string for the purchase.
/// </summary>
public class ResPurchaseReserve : ResBase
{
    public string orderId;
}
