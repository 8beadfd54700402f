/// <summary>
/// Request mail send request with a party key and a friend number.
/// </summary>
public class ReqSendRequestMail : ReqBase
{
    public string partyKey;
    public string friendNo;
}
