/*
 * Runs the stage-mission exit gate. It is spawned hidden and still, and StartMove shows its body
 * and arms both colliders. The first player collision freezes swiping, energy loss, skills and,
 * for RUN_TIME missions, time gain; it also marks the gate as found and, if the mission is already
 * complete, opens the door and fades the screen. Any later collision either reports reaching the
 * finish or fails the stage with a crash death.
 */
using System.Collections;
using UnityEngine;
public class StagemissionObstacle : AnimationObstacle
{
	public const float CHECK_DISTANCE = 25.0f;
	
	[SerializeField]
	private SoundInfo openSound;
	
	[SerializeField]
	private BoxCollider supriseCollider;
	[SerializeField]
	private BoxCollider doorCollider;
	
	[SerializeField]
	private GameObject bodyObject;
	
	private bool startCheckFlag;
	
	public override void OnSpawnEnable ()
	{
		base.OnSpawnEnable ();
		
		StopAnimation();

		bodyObject.SetActive(false);
	}

	public override void StartMove ()
	{
		bodyObject.SetActive(true);
		
		base.StartMove ();

		// 콜라이더 활성화
		supriseCollider.enabled = true;
		doorCollider.enabled = true;
		
		// Cleared on each StartMove so the next first contact runs the gate setup again.
		startCheckFlag = false;
	}

	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		return true;
	}

	public override SpawnPoolType GetSpawnPoolType ()
	{
		return SpawnPoolType.ObstaclePool;
	}

	private void PlayOpenAnimation()
	{
		// GetClip returns null when no clip has that name, so a missing Succese clip is skipped
		// rather than played.
		if ( null != m_CachedAnimation && false != m_CachedAnimation.GetClip("Succese"))
		{
			m_CachedAnimation.Play("Succese");
		}
	}
	 
	protected override bool ProcessCollisionEnter (Collision kCollision)
	{
		if (false == startCheckFlag)
		{
			startCheckFlag = true;

			// After the first hit only doorCollider stays enabled for later contacts.
			supriseCollider.enabled = false;
			
			PlayerController.Input.LockSwipe = true;
			InGameParameters.SkipEnergyReduce = true;

			switch(InGameParameters.StageInfo.missionCategory)
			{
			case LRStageMissionCategory.RUN_TIME:
				InGameParameters.SkipTimeAdded = true;
				break;
			case LRStageMissionCategory.CHERRY_NORMAL:
				break;
			}
			
			// Skill Init
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CancelCharSkill, null);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeSkillLock, new EventParam[]{true});
			
			// 문 발견
			InGameParameters.StageInfoGateFlag = true;
			
			if (InGameParameters.IsStagemissionValidFinished() || InGameParameters.IsStagemissionRunEndValidFinished())
			{
				InGameParameters.StageInfo.finishedFlag = true;

				// Started by name, so the string must match the coroutine method screenFadeIn.
				StartCoroutine("screenFadeIn");

				EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionGateFound, new EventParam[]{});
			}
		}
		else
		{
			// Later hits check only IsStagemissionValidFinished, not the run-end check that the
			// first hit also accepts.
			if (InGameParameters.IsStagemissionValidFinished())
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionReachFinish, new EventParam[] {});
			}
			else
			{
				// 스테이지 클리어를 실패시킴
				InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.CRASH;
				InGameParameters.StageInfo.expiredFlag = true;
				
				// 인게임을 종료시킨다.
				if (null != m_DieDirection)
				{
					m_DieDirection.ShowDie();
				}
			}
		}
			
		return true;
	}

	public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
	{// 부딪히는 대상에 따른 다른 충돌처리 (기본적으로는 플레이어에 대하여 처리)
		return true;
	}
	
	public IEnumerator screenFadeIn()
	{
		// The door opens 0.2 s after contact and the fade starts 0.5 s after that, 0.7 s in all.
		yield return new WaitForSeconds(0.2f);
		
		PlayOpenAnimation();
		
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_stage_clear_door));
		
		yield return new WaitForSeconds(0.5f);
		
		ScreenManager.FadeIn(ScreenManager.FADINGSTYLE.Glow, Color.white, null, false, 1.5f);
	}
}
