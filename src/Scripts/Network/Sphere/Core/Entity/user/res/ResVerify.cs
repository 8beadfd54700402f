/// <summary>
/// Verify response returning the server time as a long.
/// </summary>
public class ResVerify : ResBase
{
    public long serverTime;
}
