/// <summary>
/// Party reward response with a capsule reward and a second reward rw.
/// </summary>
public class ResPartyReward : ResBase
{
	public LRCapsuleReward reward;
	public LRReward rw;
}
