/// <summary>
/// Request carrying the receiver string for a heart request.
/// </summary>
public class ReqSendRequestHeart : ReqBase
{
    public string receiver;
}
