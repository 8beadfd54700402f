// Gacha tickets and revive tickets.
public class LRTicket
{
	public int nGacha;
	public int pGacha;
	public int mGacha;
	public int rTicket;
}
