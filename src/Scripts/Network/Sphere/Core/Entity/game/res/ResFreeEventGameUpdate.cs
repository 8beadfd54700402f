using System.Collections.Generic;

public class ResFreeEventGameUpdate : ResBase
{
	public LRCurrency currency;
	public List<LRFreeExperienceEvent> free;
}
