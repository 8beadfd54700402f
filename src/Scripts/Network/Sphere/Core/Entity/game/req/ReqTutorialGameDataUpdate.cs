using System.Collections.Generic;

public class ReqTutorialGameDataUpdate : ReqGameDataUpdate
{
	public List<int> ts;
}
