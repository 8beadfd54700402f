/// <summary>
/// Request for a party's request list, keyed by partyKey.
/// </summary>
public class ReqPartyRequestList : ReqBase
{
    public string partyKey;
}
