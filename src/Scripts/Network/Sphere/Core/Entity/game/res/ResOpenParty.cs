/// <summary>
/// Party opening response that gives a long partyClose value.
/// </summary>
public class ResOpenParty : ResBase
{
	public long partyClose;
}
