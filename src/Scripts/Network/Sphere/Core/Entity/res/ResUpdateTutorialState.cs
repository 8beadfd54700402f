using System.Collections.Generic;

public class ResUpdateTutorialState : ResBase
{
	public List<int> tutorialStates;
}
