using System.Collections.Generic;

public class ResStageGameUpdate : ResBase
{
	public LRCurrency currency;
	public List<LRCooltime> cools;
	public LRTicket ticket;
}
