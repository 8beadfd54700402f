/// <summary>
/// Request to receive a request message identified by its key.
/// </summary>
public class ReqReceiveRequestMessage : ReqBase
{
    public string messageKey;
}
