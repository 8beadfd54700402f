/*
 * Tutorial trigger. When the base class accepts a collider, it applies the parent prefab data's
 * swipe, energy and passive-skill settings, then fires TutorialStart with that data.
 */
using UnityEngine;

public class TutorialEvent : MapObjectBase
{
    public override SpawnPoolType GetSpawnPoolType()
    {
        return SpawnPoolType.IngameItemPool;
    }

    protected override bool ProcessTriggerEnter(Collider kCollider)
    {
		if (base.ProcessTriggerEnter(kCollider))
		{
			MapObjectTutorialTriggerPrefabData tutor = m_ParentController as MapObjectTutorialTriggerPrefabData;
			// Unlock is checked first, so it wins when both flags are set; with neither flag, the
			// locks stay as they were.
			if (tutor.unlockSwipe == true)
			{
				PlayerController.Input.LockSwipe = false;
                PlayerController.Input.LockUpDownSwipe = false;
			}
			else if (tutor.lockSwipe == true)
			{
				PlayerController.Input.LockSwipe = true;
                PlayerController.Input.LockUpDownSwipe = true;
			}
			// This is written on every trigger, so a false hpLock clears an earlier one.
			InGameParameters.SkipEnergyReduce = tutor.hpLock;
			if (tutor.skillOn == true)
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillPassiveEnable, true);
			}
            else if(tutor.skillOff == true)
            {
				EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillPassiveEnable, false);
			}

            EventManager.InvokeEvent(EventManager.EVENTTYPE.TutorialStart, new EventParam(m_ParentController));
			return true;
        }
        return false;
    }
    
}
