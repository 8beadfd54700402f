/*
 * Runs a collectible capsule in two stages. The colliderEvent child, wired to
 * OnCharCheckTriggerEvent in Awake, reacts first when the player enters it. It plays the die
 * animation, shows triggerEffect, turns that collider off, and after activeSubObjDelay seconds
 * reveals mainBody with an appear sound. Collection comes from this object's own trigger with the
 * collector tag, or from ProcessMagnet, and both go through processCapsule, which fires
 * CatchCapsuleIngame and despawns the object. OnSpawnEnable resets the collider, body and effect
 * so a pooled instance can run the sequence again.
 */
using UnityEngine;

/// <summary>
/// Capsule item.
/// Give player a capsule if player collide this object
/// </summary>
public class CapsuleItemBase : MapObjectBase
{
	public const int CAPSULE_MAX_COUNT = 6;
	
	[SerializeField] protected eSoundEffectItem m_EffectItem; // if want noSound type Need to create new eSoundEffectItem

    [SerializeField] private CapsuleType capsuleType = CapsuleType.Attraction;

	[SerializeField] private ColliderEvent colliderEvent = null;
	[SerializeField] private GameObject mainBody = null;
	[SerializeField] private GameObject triggerEffect = null;
	[SerializeField] private Animator anim = null;

	private BoxCollider triggerCollider = null;

	[SerializeField] private float baseDistance = 40f;

	public float activeSubObjDelay = 0.36f;

	/// <summary>
	/// Scales the colliderEvent child's distance from this object by the ratio of the current
	/// level's run speed to the first level's, keeping its direction. With baseDistance 40, a base
	/// speed of 10 and a current speed of 15, it ends up 60 units out. A child whose local position
	/// is zero stays at zero, since its normalized vector is zero.
	/// </summary>
	public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();

		int nBaseLevel = MapFileManager.LevelInfo.levelSpeed[0];
		int nCurLevel = MapFileManager.LevelInfo.levelSpeed[(int)GamePlayData.playLevel];
		float fBaseLevelSpeed = LineRushValues.GetMoveData(nBaseLevel).runSpeed;
		float fCurLevelSpeed = LineRushValues.GetMoveData(nCurLevel).runSpeed;

		if (this.mainBody)
			this.mainBody.SetActive(false);
		if (this.triggerCollider)
			this.triggerCollider.enabled = true;
		if (this.triggerEffect)
			this.triggerEffect.SetActive(false);

		colliderEvent.transform.localPosition = colliderEvent.transform.localPosition.normalized * baseDistance * fCurLevelSpeed / fBaseLevelSpeed;
	}

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();

		if (this.triggerEffect)
			this.triggerEffect.SetActive(false);
    }

    /// <summary>
    /// While the magnet skill is active this trigger does not collect; ProcessMagnet calls
    /// processCapsule directly.
    /// </summary>
    protected override bool ProcessTriggerEnter(Collider kCollider)
    {
		base.ProcessTriggerEnter(kCollider);

		// Check whether collider tag is collector.
		if( kCollider.CompareTag(m_CollectorName) && InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill) == false )
		{
			processCapsule();
			return true;
		}

        return false;
    }

	public void processCapsule()
	{
		// eatCoinEnable is cleared before any effect or event, so any later call returns here
		// instead of collecting twice.
		if( eatCoinEnable == false )
			return;

		eatCoinEnable = false;

		if( m_SpawnEffectObjectName.Length > 0 )
		{
			if( m_FXNodeKey != eFXNodeKey.None )
			{
				PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey, 0.0f);
			}
		}
		if( m_EffectItem != eSoundEffectItem.NONE )
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
		}

		// Reports one capsule of capsuleType; the count argument here is always 1.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCapsuleIngame,(EventParam)1, (EventParam)(int)capsuleType);

		if (this.triggerEffect)
			this.triggerEffect.SetActive(false);

		// Despawn this object
		DespawnMySelf(0.0f);
	}

	#region Override functions
	
	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	#endregion

	void OnDestroy()
	{
		if (colliderEvent != null)
		{
			colliderEvent.RemoveColliderEvent(OnCharCheckTriggerEvent);
		}

		Dispose();
	}

	private void Dispose()
	{
		anim = null;
		colliderEvent = null;
	}

	public override void Awake()
	{
		base.Awake();

		if (this.colliderEvent != null)
		{
			this.triggerCollider = this.colliderEvent.GetComponent<BoxCollider>();
			colliderEvent.AddColliderEvent(OnCharCheckTriggerEvent);
		}
	}

	#region Collider event function

	/// <summary>
	/// Only a TriggerEnter from the player starts the reveal. Disabling triggerCollider stops it
	/// firing again until OnSpawnEnable re-enables it.
	/// </summary>
	private void OnCharCheckTriggerEvent(ColliderEventData data)
	{
		ColliderEventType type = data.eventType;

		if (ColliderEventType.TriggerEnter != type)
		{
			return;
		}

		if (CheckCollisionFromPlayer(data.collider.tag))
		{
			if (anim != null)
				anim.Play(MultipleAnimStateConvStr.Get(eMultipleAnimState.Die));

			if (triggerEffect)
				triggerEffect.SetActive(true);

			if (this.triggerCollider)
				this.triggerCollider.enabled = false;

			Invoke("showMainBody", this.activeSubObjDelay);
		}
	}

	void showMainBody()
	{
		if (this.mainBody)
		{
			mainBody.SetActive(true);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_capsule_appear));
		}
	}

	public override void ProcessMagnet()
	{
		processCapsule();
	}

	#endregion
}
