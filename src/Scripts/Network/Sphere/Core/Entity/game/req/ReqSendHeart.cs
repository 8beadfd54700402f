/// <summary>
/// Request carrying the receiver string of a heart being sent.
/// </summary>
public class ReqSendHeart : ReqBase
{
    public string receiver;
}
