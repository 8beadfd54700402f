/*
 * A trap pickup. Once the base trigger check accepts the contact, it plays its bomb sound, starts
 * the trap effect unless a start dash, fever or giant skill is running, and despawns at once.
 */
using UnityEngine;


public class TrapObstacle : MapObjectBase
{
	public SoundInfo bombSound;

	public override SpawnPoolType GetSpawnPoolType ()
	{
		return SpawnPoolType.IngameItemPool;
	}
	
	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		if (base.ProcessTriggerEnter(kCollider))
		{
			// The sound plays only when bombSound is set and its category isn't 0.
			if (null != bombSound && 0 != bombSound.category)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(bombSound.itemName);
			}
			
			// 스킬에 의해 무력화 되는 Trap의 경우
			if (PlayerController.FindSkill (SkillType.StartDashSkill).IsSkillRunning
			    || PlayerController.FindSkill (SkillType.FeverModeSkill).IsSkillRunning
			    || PlayerController.FindSkill (SkillType.GiantSkill).IsSkillRunning)
			{
				
			}
			else
			{
				// 이벤트 발행, 독 가스 이펙트? 발행
				EventManager.InvokeEvent(EventManager.EVENTTYPE.TrapEffectStart, new EventParam[]{});
			}
			
			DespawnMySelf(0.0f);
			
			return true;
		}
		return false;
	}
}
