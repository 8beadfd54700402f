using System.Collections.Generic;

public class ReqUpdateTutorialState : ReqBase
{
	public List<int> tutorialStates;
}
