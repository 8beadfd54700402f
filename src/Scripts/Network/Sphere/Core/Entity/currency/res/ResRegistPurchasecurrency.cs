/// <summary>
/// Response payload reporting paid and free ruby and coin counts as integers.
/// </summary>
public class ResCurrency : ResBase
{
    public int paidRuby;
    public int freeRuby;
    public int paidCoin;
    public int freeCoin;
}
