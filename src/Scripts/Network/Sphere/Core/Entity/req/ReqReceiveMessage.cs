/// <summary>
/// Request to receive a message identified by its message key.
/// </summary>
public class ReqReceiveMessage : ReqBase
{
    public string messageKey;
}
