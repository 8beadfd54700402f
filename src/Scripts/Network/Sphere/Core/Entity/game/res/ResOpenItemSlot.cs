/// <summary>
/// Item slot opening response returning runner, second and third slots plus currency.
/// </summary>
public class ResOpenItemSlot : ResBase
{
	public int runner;
	public int second;
	public int third;
	public LRCurrency currency;
}
