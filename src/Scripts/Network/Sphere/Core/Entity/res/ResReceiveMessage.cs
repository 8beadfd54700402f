/// <summary>
/// Message receipt response returning the updated server account.
/// </summary>
public class ResReceiveMessage : ResBase
{
    public LRServerAccount account;
}
