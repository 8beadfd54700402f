/// <summary>
/// Request message receipt response with a message count integer.
/// </summary>
public class ResReceiveRequestMessage : ResBase
{
    public int messageCount;
}
