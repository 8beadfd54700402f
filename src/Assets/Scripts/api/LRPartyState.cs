// The player's party time state in the lobby.
public class LRPartyState
{
	public bool opend;
	public bool reward;
	public int messageCnt;
	public long partyClose;
}
