/*
 * Lets listeners subscribe to skill enable and disable events; Enable and Disable raise the
 * matching event and do nothing when it has no subscribers.
 */
using UnityEngine;

public class CharSkillListener
{
	public delegate void		CharSkillEnableEventHandler();
	public delegate void		CharSkillDisableEventHandler();
	
	public event CharSkillEnableEventHandler		charSkillEnable;
	public event CharSkillDisableEventHandler		charSkillDisable;
	
	//-----------------------------------------------------------
	
	public void Enable()
	{
		if(charSkillEnable != null)
		{
			charSkillEnable();
		}
	}
	
	//-----------------------------------------------------------
	
	public void Disable()
	{
		if(charSkillDisable != null)
		{
			charSkillDisable();
		}
		
	}
	
}
