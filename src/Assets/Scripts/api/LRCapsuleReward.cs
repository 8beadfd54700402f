// What a capsule held: one of these is set.
public class LRCapsuleReward
{
	public LRCharacter character;
	public LRMaterial material;
	public LRCurrency currency;
	public LRTicket ticket;
	public LRBoostItem boost;
}
