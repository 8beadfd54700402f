/// <summary>
/// Party reward request identifying the party by its key string.
/// </summary>
public class ReqPartyReward : ReqBase
{
	public string partyKey;
}
