using System.Collections.Generic;

public class ReqTempTutorial : ReqBase
{
	public List<int> tutorials;
}
