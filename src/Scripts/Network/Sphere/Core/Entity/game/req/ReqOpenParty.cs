/// <summary>
/// Request type for opening a party; it adds nothing to ReqBase.
/// </summary>
public class ReqOpenParty : ReqBase
{
}
