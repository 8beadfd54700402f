using System.Collections.Generic;

public class ReqFreeEventGameUpdate : ReqBase
{
	public int gameId;
	public string eventId;
	public int runner;
	public List<int> egc;
}
