/// <summary>
/// Heart request response reporting the request time as a long.
/// </summary>
public class ResSendRequestHeart : ResBase
{
    public long requestTime;

    private int requestCooltime;

}
