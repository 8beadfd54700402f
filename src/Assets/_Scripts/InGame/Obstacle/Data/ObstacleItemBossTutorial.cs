/*
 * Marks a tutorial point in a boss stage. When the player touches it, the swipe locks and energy
 * skip are set from triggerData, and TutorialStart is raised carrying that data.
 */
using UnityEngine;


public class ObstacleItemBossTutorial : ObstacleBase
{
	public MapObjectTutorialTriggerPrefabData triggerData = new MapObjectTutorialTriggerPrefabData();

	public override void OnEnable ()
	{
		base.OnEnable ();

		m_IsStartedBreakingSystem = false;
	}

	public override void Update()
	{
		base.Update();

		// 부서지는 장애물
		if (m_IsStartedBreakingSystem)
		{
			ComputeBreakingSystem();
		}
	}

	public override SpawnPoolType GetSpawnPoolType ()
	{
		return SpawnPoolType.IngameItemPool;
	}

	protected override bool ProcessTriggerEnter (Collider kCollider)
	{
		if (CheckCollisionFromPlayer(kCollider.tag))
		{
			// unlockSwipe wins over lockSwipe; when neither is set, the current swipe locks are
			// left as they are.
			if (triggerData.unlockSwipe)
			{
				PlayerController.Input.LockSwipe = false;
				PlayerController.Input.LockUpDownSwipe = false;
			}
			else
			if (triggerData.lockSwipe)
			{
				PlayerController.Input.LockSwipe = true;
				PlayerController.Input.LockUpDownSwipe = true;
			}

			// Assigned on every contact, so a trigger whose hpLock is false turns energy skipping
			// back off.
			InGameParameters.SkipEnergyReduce = triggerData.hpLock;

			EventManager.InvokeEvent(EventManager.EVENTTYPE.TutorialStart, new EventParam[]{new EventParam(triggerData)});

			return true;
		}

		return false;
	}

	protected override bool ProcessCollisionEnter (Collision kCollision)
	{
		return true;
	}
	
	public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
	{
		// 부딪히는 대상에 따른 다른 충돌처리 (기본적으로는 플레이어에 대하여 처리)
		return true;
	}

	public override bool ProcessDie ()
	{
		DespawnMySelf(0.0f);
		
		return true;
	}
}
