/*
 * Pushes the player two lanes across when they hit the spring from an outer lane and plays both
 * the crash animation and the side-crash player animation. It then raises SidespringEffectStart
 * and plays brokenSound unless that sound's category is NONE.
 */
using UnityEngine;

/// <summary>
/// Side spring obstacle.
/// </summary>
public class SideSpring : AnimationObstacle
{
	// Side spring sound
	[SerializeField] public SoundInfo brokenSound;

	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		// Check whether collider tag is player.
		if (CheckCollisionFromPlayer(kCollider.tag) == true)
		{
			// Move player.
			eLineType lineType = PlayerController.RunCtrl.CurrentLane;

			// Left moves +2 to Right and Right moves -2 to Left. In the Center lane only an error
			// is logged, but the effect event and sound still fire and the method still returns
			// true.
			switch(lineType)
			{
			case eLineType.Left:
				PlayerController.RunCtrl.ChangeLaneRelative(2, PlayerRunController.LaneChangeType.AnimToPos);
				EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.SideCrash, (int)PlayerAnimController.OFFSETDIR.Right); // 0 to 2
				PlayAnimation();
				break;

			case eLineType.Right:
				PlayerController.RunCtrl.ChangeLaneRelative(-2, PlayerRunController.LaneChangeType.AnimToPos);
				EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.SideCrash, (int)PlayerAnimController.OFFSETDIR.Left); // 2 to 0
				PlayAnimation();
				break;

			default:
				CommonDebugLog.LogError("SideSpring have wrong line type");
				break;
			}

			// Side spring effect start.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SidespringEffectStart, new EventParam[]{});

			if(brokenSound != null)
			{
				if(brokenSound.category != eSoundCategory.NONE)
				{
					GameObjectSingleton<SoundManager>.Instance.Play(brokenSound.itemName);
				}
			}
			return true;
		}

		return false;
	}

	#region Override functions

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.ObstaclePool;
	}

	#endregion

	void PlayAnimation()
	{
		// Play animation
		if (null != m_CachedAnimation && m_CachedAnimation.GetClip("Crash"))
		{
			m_CachedAnimation.Play("Crash");
		}
	}

	/// <summary>
	/// Physical collisions are reported as handled with no effect, in both overloads.
	/// </summary>
	protected override bool ProcessCollisionEnter(Collision kCollision)
	{
		return true;
	}

	public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint) {
		return true;
	}
}
