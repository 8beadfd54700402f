/*
 * Drives a pooled NPC obstacle that the player can either knock flying or crash into. Awake caches
 * the colliders, subscribes to a child trigger and prepares the face materials and the plane
 * shadow. A spawner calls setNpcData and then OnPostSpawnEnable, which picks a cheer, idle or run
 * start, attaches the arrow effect and places the shadow. For Run NPCs, a player entering the
 * trigger plays a scare animation; a polling coroutine then starts the path on the parent
 * MapObjectMultiplierPrefabData. Player contacts either launch the NPC on a camera-relative tween
 * that Update advances until CompleteFlyDie despawns it, or fall through to the base death
 * handling; OnDespawnEnable undoes the per-spawn state.
 */
using UnityEngine;
using System.Collections;

public class MultiplierHelperItem : ObstacleBase {
    /// <summary>
    /// Longest downward raycast, in world units, used to find ground under a Top NPC; with no
    /// ground within this range its plane shadow is hidden.
    /// </summary>
    private static readonly float MAX_SHADOW_DIST = 3.5f;
    [SerializeField]
    private SoundInfo ScareSound;
    [SerializeField]
    private ShadowController m_ShadowController = null;
    /// <summary>
    /// Set only through setNpcData; in FlyFromCamera it picks the side a non-Top-hit NPC flies to
    /// when the lane is Left or Right.
    /// </summary>
    private eLineType followLine;
    /// <summary>
    /// Selects the spawn animation and whether the NPC runs when triggered; a Run NPC is switched
    /// to Idle when it kills the player through ProcessDie.
    /// </summary>
    private eMultipleMoveType moveType;
    [SerializeField] private Animator anim;
    [SerializeField] private SkinnedMeshRenderer skinnedMesh;
    [SerializeField] private ColliderEvent colliderEvent;
    /// <summary>
    /// Top NPCs get the balloon, the arrow effect, a raycast shadow, different fly directions and
    /// are always knocked away in checkCharacterAttack.
    /// </summary>
    public NpcType npcType { get; set; }
    /// <summary>
    /// Transform of the Animator object; stays null when anim is unassigned, which skips the
    /// animation setup in OnPostSpawnEnable.
    /// </summary>
    private Transform multiplier;
    private Transform weaponTrans;
    /// <summary>
    /// Face materials built from skinnedMesh in Awake and handed to MultipleFaceAniController for
    /// each face animation.
    /// </summary>
    private Material[] targetFaceMtInfos;
    private eFXNodeKey curNodeKey;
    /// <summary>
    /// Set once per spawn by npcFlyByPlayer so the fly tween starts only once; cleared again in
    /// OnPostSpawnEnable.
    /// </summary>
    private bool isFlyDying = false;
    private bool isMoving = false;      // npc가 트리거에 걸리고 나서 움직이기 시작하는 것을 결정하는 자료
    private BoxCollider npcCollider;
    private BoxCollider triggerCollider;
    private Transform objAttackTargetMark;
    [SerializeField]
    private Transform explosionTranform;
    [SerializeField]
    private Transform balloon;
    private Transform objExplosionDie;
    [SerializeField]
    public string topArrowName;
    [SerializeField]
    private Transform arrowTransform;
    [HideInInspector]
    public Transform arrowEffect;
    /// <summary>
    /// Tween state for the knock-away flight: FlyFromCamera resets it, Update advances it and
    /// writes flyWorldTweenValue into WorldTweenTarget.
    /// </summary>
    private SimpleTweener flyWorldTweener = new SimpleTweener();
    private TweenLerp<Vector3> flyWorldTweenValue;
    private Transform WorldTweenTarget;
    [SerializeField]
    public SimpleTweener.EasingType easeType = SimpleTweener.EasingType.CircEasingOut;

    public bool IsFlyDying {
        get {
            return this.isFlyDying;
        }
    }

	private void Dispose()
	{
		multiplier = null;
		weaponTrans = null;
		anim = null;
		skinnedMesh = null;
		targetFaceMtInfos = null;
		colliderEvent = null;
	}

	/// <summary>
	/// base.Awake runs first, before any component lookups on cachedTransform.
	/// </summary>
	public override void Awake()
	{
		base.Awake();

		npcCollider = cachedTransform.GetComponent<BoxCollider>();

		if(anim)
		{
			multiplier = anim.transform;
		}

		if( null != colliderEvent )
		{
			triggerCollider = colliderEvent.GetComponent<BoxCollider> ();

			// Enabled here and again on each spawn, because a death through ProcessDie disables
			// it.
			triggerCollider.enabled = true;
			
			colliderEvent.AddColliderEvent(OnCharCheckTriggerEvent);
		}

		// Without a skinned mesh the rest is skipped: no face materials, obstacleType is not set
		// to NPC and the shadow controller is not initialised.
		if( null == skinnedMesh )
		{
		    return;
		}

		targetFaceMtInfos = MultipleFaceAniController.Instance.ConvertSkinnedMeshToMaterial(skinnedMesh);
		this.obstacleType = ObstacleBase.ObstacleType.NPC;

        CheckDevicePerformance();
    }

	public override void Update()
	{
		base.Update();

		// Moves the target only while a tween is running and a target is set; OnDespawnEnable
		// clears WorldTweenTarget so a despawned NPC stops being moved.
		if( !flyWorldTweener.Completed && WorldTweenTarget) {
			flyWorldTweener.Update( Time.deltaTime );
			
			WorldTweenTarget.position = flyWorldTweenValue.Value;
		}
	}

    /// <summary>
    /// Initialises the plane shadow when one is assigned and then turns off real-time shadow
    /// casting on the mesh, so only one shadow is drawn.
    /// </summary>
    private void CheckDevicePerformance()
    {
        if (m_ShadowController != null)
        {
            m_ShadowController.Initialize();

            if (null != skinnedMesh)
            {
                skinnedMesh.castShadows = false;
            }
        }
    }

    /// <summary>
    /// Must be called before OnPostSpawnEnable, which reads moveType and npcType.
    /// </summary>
    public void setNpcData(eLineType followLine, eMultipleMoveType moveType, NpcType npcType) {
		this.followLine = followLine;
		this.moveType = moveType;
		this.npcType = npcType;
	}
	/// <summary>
	/// A Top NPC's shadow is placed where a downward ray hits the ground; other NPCs get it just
	/// above their own origin. Example: NPC at y=5, ground at y=2 gives vPos (0,-3,0), lifted to
	/// y=-2.99. The 0.01 lift keeps the plane from sharing depth with the ground.
	/// </summary>
	private void CheckPlaneShadowPosition()
	{
		bool bCheck = false;

		if (m_ShadowController == null)
		{
			return;
		}

		if (npcType == NpcType.Top)
		{
			RaycastHit hit;

			if (Physics.Raycast(this.cachedTransform.position, -this.cachedTransform.up, out hit, MAX_SHADOW_DIST, LayerManager.groundLayerMask))
			{				
				if (Vector3.Distance(hit.point, this.cachedTransform.position) > MAX_SHADOW_DIST)
				{
					bCheck = false;
				}
				else
				{
					Vector3 vPos = hit.point - this.cachedTransform.position;
					vPos.y += 0.01f;
					
					m_ShadowController.shadowPlane.transform.localPosition = vPos;
					bCheck = true;
				}
			}
			else
			{
				bCheck = false;
			}
		}
		else
		{
			m_ShadowController.shadowPlane.transform.localPosition = new Vector3(0, 0.01f, 0);
			bCheck = true;
		}

		PlaneShadowEnable(bCheck);
	}

	private void PlaneShadowEnable(bool bEnable)
	{
		if (m_ShadowController != null)
		{
			m_ShadowController.shadowPlane.SetActive(bEnable);
		}
	}

	private void OnDestroy() {
		if( null != colliderEvent ) {
			colliderEvent.RemoveColliderEvent(OnCharCheckTriggerEvent);
		}

		Dispose();
	}

	/// <summary>
	/// Reacts only to the player entering the child trigger, and only for Run NPCs; isMoving stops
	/// a second entry from restarting the scare.
	/// </summary>
	private void OnCharCheckTriggerEvent(ColliderEventData data) {
		switch(data.eventType) {
		case ColliderEventType.TriggerEnter:
			if( CheckCollisionFromPlayer( data.collider.tag ) ) {
				switch( moveType ) {
					case eMultipleMoveType.Run: {
						if (!isMoving ){
							isMoving = true;
							anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 7);
							// Random.Range with int bounds excludes the upper bound, so RunType is
							// 0 to 3 and DetailType is 0 or 1; DetailType also indexes the NPC_Run
							// face key array.
							anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.RunType ), UnityEngine.Random.Range(0, 4));
							int type = UnityEngine.Random.Range(0, 2);
							anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.DetailType ), type);
							ChangeFace(AnimationFaceKey_String.NPC_Run[(int)type]);
							if (ScareSound != null && ScareSound.category != eSoundCategory.NONE) {
								StopUsualSound();
								PlayScareSound();
							}
							// Started by name so the death, fly and despawn paths can stop it with
							// StopCoroutine by name.
							StartCoroutine("CheckNPCScareAnimFinish");
						}
					}
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Polls once per frame: while the animator is still in Idle or Turn it restarts itself; once
	/// it leaves them, the path movement and move sound begin. If isMoving was cleared in the
	/// meantime, such as by a death, it ends without moving.
	/// </summary>
	private IEnumerator CheckNPCScareAnimFinish() {
		yield return null;

		if (!isMoving){
			StopCoroutine("CheckNPCScareAnimFinish");
			yield break;
		}
		if (anim.GetCurrentAnimatorStateInfo(0).IsName(MultipleAnimStateConvStr.Get( eMultipleAnimState.Idle )) ||
		    anim.GetCurrentAnimatorStateInfo(0).IsName(MultipleAnimStateConvStr.Get( eMultipleAnimState.Turn ))) {
			StartCoroutine("CheckNPCScareAnimFinish");
			yield break;
		}

		StartMoveOnPath();
		PlayMoveSound();
		yield break;
	}

    /// <summary>
    /// Stops whatever m_AudioMoveObject is playing before replacing it with the scare sound, so
    /// only one move-type sound plays per NPC.
    /// </summary>
    public virtual void PlayScareSound() {
        if (ScareSound != null && ScareSound.category != eSoundCategory.NONE) {
            if ((m_AudioMoveObject != null) && m_AudioMoveObject.IsPlaying()) {
                m_AudioMoveObject.Stop();
            }
            m_AudioMoveObject = GameObjectSingleton<SoundManager>.Instance.Play(ScareSound.itemName, cachedTransform);
        }
    }

	/// <summary>
	/// Replaces the current move sound with the crash sound, using the same single
	/// m_AudioMoveObject slot as PlayScareSound.
	/// </summary>
	private void ProcessNpcCrashSound() {
		if ((m_AudioMoveObject != null) && m_AudioMoveObject.IsPlaying()) {
			m_AudioMoveObject.Stop();
		}
		
		m_AudioMoveObject = GameObjectSingleton<SoundManager>.Instance
			.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_npc_crash), 
				cachedTransform);
	}

	/// <summary>
	/// Editor-only bounds drawing; finds a skinned mesh lazily when none is assigned.
	/// </summary>
	private void OnDrawGizmos() {
		if( !skinnedMesh ) {
			skinnedMesh = CommonUtil.GetFirstComponent<SkinnedMeshRenderer>(cachedTransform);

			if( null == skinnedMesh ) {
				return;
			}
		}
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(skinnedMesh.bounds.center, skinnedMesh.bounds.extents);
	}

	/// <summary>
	/// Per-spawn reset. AlwaysAnimate keeps the Animator running off-screen while spawned;
	/// OnDespawnEnable restores BasedOnRenderers.
	/// </summary>
	public void OnPostSpawnEnable() {
		npcCollider.enabled = true;

		anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;

		if (balloon != null)
			balloon.gameObject.SetActive(this.npcType == NpcType.Top);
		if (multiplier)
		{
			isMoving = false;
			this.isFlyDying = false;
			switch(moveType) {
				// Cheer types go straight to AnimState 10, 11 or 12; every other type goes through
				// AnimIdle, which may start a Run NPC at once.
				case eMultipleMoveType.Cheer0: {
					anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 10);
					break;
				}
				case eMultipleMoveType.Cheer1: {
					anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 11);
					break;
				}
				case eMultipleMoveType.Cheer2: {
					anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 12);
					break;
				}
				default : {
					AnimIdle();
					break;
				}
			}
		}

		switch(moveType) {
			case eMultipleMoveType.Cheer0 : {
			}
			break;
			case eMultipleMoveType.Cheer1 : {
			}
			break;
			case eMultipleMoveType.Cheer2 : {
			}
			break;
			default : {
				// The arrow effect is only attached to non-cheer Top NPCs that have both an effect
				// name and a mount point; it is released on despawn or when knocked away.
				if (topArrowName.Length > 0 && arrowTransform != null && this.npcType == NpcType.Top) {
					arrowEffect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, topArrowName);
					if (arrowEffect != null) {
						arrowEffect.transform.parent = arrowTransform;
						arrowEffect.transform.localPosition = Vector3.zero;
						arrowEffect.transform.localRotation = Quaternion.identity;
					}
				}
			}
			break;
		}

		CheckPlaneShadowPosition();
		// Re-enables the trigger that a previous death may have disabled.
		if( triggerCollider ) {
			triggerCollider.enabled = true;
		}
	}

	/// <summary>
	/// Releases pooled children, stops a Run NPC's path and its sound, and cancels every
	/// name-started coroutine and the fly tween so a reused instance starts clean.
	/// </summary>
	public override void OnDespawnEnable() {
		base.OnDespawnEnable();

		if( moveType == eMultipleMoveType.Run ) { // Stop Door Sound When Level Restart Or Level Finish
			MapObjectMultiplierPrefabData kMPD = this.parentController as MapObjectMultiplierPrefabData;

			if( null != kMPD ) {
				kMPD.Stop();
			}
		}

		if( null != weaponTrans ) {
			ObjectPoolManager.Despawn( SpawnPoolType.ObstaclePool, weaponTrans, 0f );
			weaponTrans = null;
		}
		if(arrowEffect != null)
		{
			ObjectPoolManager.Despawn( SpawnPoolType.FXPool, arrowEffect, 0f );
			arrowEffect = null;
		}

		// Clears any offset left by path movement or the fly tween.
		this.gameObject.transform.localPosition = Vector3.zero;
		StopCoroutine("CheckNPCScareAnimFinish");
		StopCoroutine("flyDie");
		StopCoroutine("checkBackShow");
		WorldTweenTarget = null;

		anim.cullingMode = AnimatorCullingMode.BasedOnRenderers;

		PlaneShadowEnable(false);
	}

	private void ChangeFace(string key) {
		MultipleFaceAniController.Instance.PlayFaceAnimation(targetFaceMtInfos, key);
	}

	/// <summary>
	/// A Run NPC whose player is already closer to it than its trigger is starts running at once
	/// without the scare. Example: trigger 10 units away, player 8 units away gives 8 &lt;= 10, so
	/// it runs. Otherwise it idles with DetailType 2 to 4, or 0 to 1 for Top NPCs.
	/// </summary>
	public void AnimIdle() {
		if( !anim ) {
			return;
		}
		
		// Resets the animated child so root motion from a previous spawn does not carry over.
		multiplier.localPosition = Vector3.zero;
		multiplier.localEulerAngles = Vector3.zero;
		int type = 0;
		if (moveType == eMultipleMoveType.Run){
			float fAvatorDistance = Vector3.Distance(cachedTransform.position, PlayerController.CharTransform.position);
			float fColliderEventDistance = Vector3.Distance(cachedTransform.position, colliderEvent.transform.position);
			if (fAvatorDistance <= fColliderEventDistance){
				isMoving = true;
				StartMoveOnPath();
				type = UnityEngine.Random.Range(0, 2);
				anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.DetailType ), type);
				ChangeFace(AnimationFaceKey_String.NPC_Run[(int)type]);
				anim.Play(MultipleMoveTypeConvStr.Get(moveType));
				return;
			}
		}
		type = UnityEngine.Random.Range(2, 5);
		if (npcType == NpcType.Top) {
			type = UnityEngine.Random.Range(0, 2);
		}
		anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.DetailType ), type);
		anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 0);
		anim.Play(MultipleAnimStateConvStr.Get(eMultipleAnimState.Idle));
	}

	/// <summary>
	/// Loops on its own: after a random 0.4 to 0.8 second wait it sets AnimState -1 and a random
	/// RunState of 0 to 2, then restarts itself until stopped by name in OnDespawnEnable.
	/// </summary>
	private IEnumerator checkBackShow() {
		float delayTime = UnityEngine.Random.Range(0.4f, 0.8f);
		yield return new WaitForSeconds(delayTime);
		int type = UnityEngine.Random.Range(0, 3);
		anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), -1);
		anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.RunState ), type);
		StartCoroutine("checkBackShow");
		yield break;
	}

	/// <summary>
	/// Path movement belongs to the parent controller; without one this does nothing.
	/// </summary>
	private void StartMoveOnPath() {
		MapObjectMultiplierPrefabData kMPD = this.parentController as MapObjectMultiplierPrefabData;
		if( null != kMPD ) {
			kMPD.Start();
		}
	}
    /// <summary>
    /// Returns true for every player contact. Checks run in order: tutorial NPCs always fly; a pass
    /// skill ignores the hit; an attacking hit knocks the NPC away; then destroy skill and
    /// invincibility; only after all of these does ProcessDie handle the crash.
    /// </summary>
    protected override bool ProcessCollisionEnter(Collision kCollision) {
      
    
        if (CheckCollisionFromPlayer(kCollision.gameObject.tag)) {
            var collisionSideType = GetCheckSideType(kCollision.gameObject.transform);

            if (this.moveType == eMultipleMoveType.Tutorial) {
                this.npcFlyByPlayer(kCollision.gameObject.transform, collisionSideType, true);
                return true;
            }

            if (SkillObstaclePass(Vector3.zero)) {
                return true;
            }

            if (this.checkCharacterAttack(collisionSideType)) {
                this.npcFlyByPlayer(kCollision.gameObject.transform, collisionSideType, true);
                return true;
            }

            if (SkillObstacleDestroy(Vector3.zero)) {
                return true;
            }

            if (IsInvincibleToObstacle()) {
                return true;
            }

            // When the crash kills the player, the NPC stops reacting: the trigger is disabled,
            // the scare poll stops, and a Run NPC halts its path and drops to an idle pose through
            // StateTrigger.
            if (ProcessDie()) {
                isMoving = false;

                if (triggerCollider) {
                    triggerCollider.enabled = false;
                }

                StopCoroutine("CheckNPCScareAnimFinish");
                if (moveType == eMultipleMoveType.Run) { // Stop Door Sound
                    MapObjectMultiplierPrefabData kMPD = this.parentController as MapObjectMultiplierPrefabData;
                    if (null != kMPD) {
                        kMPD.Stop();
                        if( moveType == eMultipleMoveType.Run ) {
                            moveType = eMultipleMoveType.Idle;
                            int type = UnityEngine.Random.Range(2, 5); // disableBackMotion
                            anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.DetailType ), type);
                            anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 0);
                            anim.SetTrigger("StateTrigger");
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same decision order as the Collision overload, for callers that supply only the other
    /// transform and contact data.
    /// </summary>
    public override bool ProcessCollisionEnter(Transform kCollisionTransform , Vector3 normalVector , Vector3 contactPoint) {
      
    
        if (CheckCollisionFromPlayer(kCollisionTransform.gameObject.tag)) {
            var collisionSideType = GetCheckSideType(kCollisionTransform.gameObject.transform);

            if (this.moveType == eMultipleMoveType.Tutorial) {
                this.npcFlyByPlayer(kCollisionTransform.gameObject.transform, collisionSideType, true);
                return true;
            }

            if (SkillObstaclePass(Vector3.zero)) {
                return true;
            }

            if (this.checkCharacterAttack(collisionSideType)) {
                this.npcFlyByPlayer(kCollisionTransform.gameObject.transform, collisionSideType, true);
                return true;
            }

            if (SkillObstacleDestroy(Vector3.zero)) {
                return true;
            }

            if (IsInvincibleToObstacle()) {
                return true;
            }

            if (ProcessDie()) {
                isMoving = false;

                if (triggerCollider) {
                    triggerCollider.enabled = false;
                }

                StopCoroutine("CheckNPCScareAnimFinish");
                if (moveType == eMultipleMoveType.Run) { // Stop Door Sound
                    MapObjectMultiplierPrefabData kMPD = this.parentController as MapObjectMultiplierPrefabData;
                    if (null != kMPD) {
                        kMPD.Stop();
                        if( moveType == eMultipleMoveType.Run ) {
                            moveType = eMultipleMoveType.Idle;
                            int type = UnityEngine.Random.Range(2, 5); // disableBackMotion
                            anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.DetailType ), type);
                            anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 0);
                            anim.SetTrigger("StateTrigger");
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Unlike both collision overloads, the attack check runs before SkillObstaclePass here, so an
    /// attacking hit knocks the NPC away even while a pass skill is active.
    /// </summary>
    protected override bool ProcessTriggerEnter(Collider kCollider) {
        if (CheckCollisionFromPlayer(kCollider.tag)) {
            var collisionSideType = GetCheckSideType(kCollider.transform);

            if (this.moveType == eMultipleMoveType.Tutorial) {
                this.npcFlyByPlayer(kCollider.transform, collisionSideType, true);
                return true;
            }

            if (this.checkCharacterAttack(collisionSideType)) {
                this.npcFlyByPlayer(kCollider.transform, collisionSideType, true);
                return true;
            }

            if (SkillObstaclePass(Vector3.zero)) {
                return true;
            }

            if (SkillObstacleDestroy(Vector3.zero)) {
                return true;
            }

            if (IsInvincibleToObstacle()) {
                return true;
            }
            if (ProcessDie()) {
                isMoving = false;

                if (triggerCollider) {
                    triggerCollider.enabled = false;
                }

                StopCoroutine("CheckNPCScareAnimFinish");
                if (moveType == eMultipleMoveType.Run) { // Stop Door Sound
                    MapObjectMultiplierPrefabData kMPD = this.parentController as MapObjectMultiplierPrefabData;
                    if (null != kMPD) {
                        kMPD.Stop();
				        if (moveType == eMultipleMoveType.Run ) {
					        moveType = eMultipleMoveType.Idle;
					        int type = UnityEngine.Random.Range(2, 5); // disableBackMotion
					        anim.SetFloat(MultipleAnimparamConvStr.Get( eMultipleAnimParam.DetailType ), type);
					        anim.SetInteger(MultipleAnimparamConvStr.Get( eMultipleAnimParam.AnimState ), 0);
					        anim.SetTrigger("StateTrigger");
				        }
                    }
                }
				return true;
			}
            return true;
        }
        return false;
    }
	/// <summary>
	/// The flight, hit effect and hit sound start only on the first call per spawn; the collider
	/// disable, kill and combo events, crash sound and arrow release run on every call.
	/// </summary>
	public void npcFlyByPlayer(Transform colliderTransform, eHitSideType npcColliderType,
	                           bool comboFlag) {
		if( !isFlyDying ) {
			isFlyDying = true;
			StopCoroutine("CheckNPCScareAnimFinish");
			if (moveType == eMultipleMoveType.Run ) { // Stop Door Sound
				MapObjectMultiplierPrefabData kMPD = this.parentController as MapObjectMultiplierPrefabData;
				
				if( null != kMPD ) {
					kMPD.Stop();
				}
			}
			if (anim) {
				ProcessShowHitEffect(colliderTransform);
				ProcessHitSound();
				// Either 0 or 2; passed through the tween to CompleteFlyDie, which only needs a
				// non-null array to finish the death.
				int animNextState = UnityEngine.Random.Range(0, 2)*2;
				FlyFromCamera(this.cachedTransform, npcColliderType, 
				              new SimpleTweener.EasingComplete(this.CompleteFlyDie),
				               0.7f, this.easeType, animNextState);
				anim.Play(MultipleAnimStateConvStr.Get(eMultipleAnimState.Die));
			}
		}
		// A NpcObstacle-tagged NPC raises GiantMode, plays a kick effect and despawns at once
		// instead of completing its flight.
		if( this.CompareTag("NpcObstacle")) {
			triggerNpcObstacle();
		}
		npcCollider.enabled = false;

		if ( comboFlag ) {
			// Counts one NPC kill and one combo step for every call with comboFlag set.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddNPCKill, new EventParam[]{(EventParam)1});
			EventManager.InvokeEvent(EventManager.EVENTTYPE.OccurCombo, new EventParam[]{(EventParam)1, 
				(EventParam)(-1)});
		}
		bool makeKeyEffect = getNPCKeyEffect();
		if ( makeKeyEffect )  {
			EventManager.InvokeEvent(EventManager.EVENTTYPE.ToastUIShowRequest,
			                         new EventParam[]{(EventParam)3});
		}
		ProcessNpcCrashSound();

		if(arrowEffect != null)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, arrowEffect, 0f);
			arrowEffect = null;
		}

		PlaneShadowEnable(false);
	}

	/// <summary>
	/// Picks a side direction along the camera's right axis and a row from the LineRushValues fly
	/// tables: 0 forward, 1 and 2 side, 3 top. A Top NPC hit on its left flies toward camera right
	/// using row 1, a right hit flies left using row 2, and a top hit picks a random side using row
	/// 3. Other hits and non-Top NPCs pick a side by lane or at random, using row 1 for -1 and row
	/// 2 for +1.
	/// </summary>
	public void FlyFromCamera(Transform flyTarget, eHitSideType colliderSideType, SimpleTweener.EasingComplete completeCallback, float time, SimpleTweener.EasingType type, params object[] funcParams)
	{
		Transform cameraTransform = CameraSelector.MainCamera.transform;
		const int FORWARD_POSITION = 0, LEFT_POSITION = 1, RIGHT_POSITION = 2;

		MultiplierHelperItem multiplierHelperItem = flyTarget.GetComponent<MultiplierHelperItem>();
        float forward_distance = LineRushValues.Data.fNpcDieFlyDistance[FORWARD_POSITION];
        float Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[FORWARD_POSITION];
        float die_time = LineRushValues.Data.fNpcDieFlyTime[FORWARD_POSITION];

        int flyDirection;
		Vector3 subPosition = Vector3.zero;

		if (multiplierHelperItem.npcType == NpcType.Top)
		{			
			switch( colliderSideType ) {
			case eHitSideType.LeftSide:
				subPosition = cameraTransform.right;
                forward_distance = LineRushValues.Data.fNpcDieFlyDistance[LEFT_POSITION];
                Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[LEFT_POSITION];
                die_time = LineRushValues.Data.fNpcDieFlyTime[LEFT_POSITION];

				break;
			case eHitSideType.RightSide:
				subPosition = cameraTransform.right * -1.0f;
                forward_distance = LineRushValues.Data.fNpcDieFlyDistance[RIGHT_POSITION];
                Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[RIGHT_POSITION];
                die_time = LineRushValues.Data.fNpcDieFlyTime[RIGHT_POSITION];
				break;
			case eHitSideType.TopSide:
				// Random.Range(0, 2) gives 0 or 1; 0 is mapped to -1 so the side is -1 or +1.
				flyDirection = UnityEngine.Random.Range(0, 2);
				if (flyDirection == 0) {
					flyDirection = -1;
				}
				subPosition = cameraTransform.right * (float)(flyDirection);
                forward_distance = LineRushValues.Data.fNpcDieFlyDistance[3];
                Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[3];
                die_time = LineRushValues.Data.fNpcDieFlyTime[3];
				
				break;
			default:
				if( multiplierHelperItem != null && multiplierHelperItem.followLine == eLineType.Right ) {
					subPosition = cameraTransform.right;
					flyDirection = 1;
				}
				else if( multiplierHelperItem != null && multiplierHelperItem.followLine == eLineType.Left ) {
					subPosition = cameraTransform.right * -1;
					flyDirection = -1;
				}
				else {
					flyDirection = UnityEngine.Random.Range(0, 2);
					if (flyDirection == 0) {
						flyDirection = -1;
					}
					subPosition = cameraTransform.right * (float)(flyDirection);
				}

				if (flyDirection == -1)
				{
                    forward_distance = LineRushValues.Data.fNpcDieFlyDistance[1];
                    Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[1];
                    die_time = LineRushValues.Data.fNpcDieFlyTime[1];

				}
				else
				{                    
                    forward_distance = LineRushValues.Data.fNpcDieFlyDistance[2];
                    Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[2];
                    die_time = LineRushValues.Data.fNpcDieFlyTime[2];
				}
				break;
			}
		}
		else
		{			
			flyDirection = UnityEngine.Random.Range(0, 2);
			if (flyDirection == 0) {
				flyDirection = -1;
			}
			subPosition = cameraTransform.right * (float)(flyDirection);

			if (flyDirection == -1)
			{
                forward_distance = LineRushValues.Data.fNpcDieFlyDistance[1];
                Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[1];
                die_time = LineRushValues.Data.fNpcDieFlyTime[1];

			}
			else
			{
                forward_distance = LineRushValues.Data.fNpcDieFlyDistance[2];
                Distance_to_side = LineRushValues.Data.fNpcDieLineDistance[2];
                die_time = LineRushValues.Data.fNpcDieFlyTime[2];
			}
		}

        Transform spot = CameraSelector.GetSpotNode(true);

        // Reparents under the camera spot node and copies its rotation, so the NPC faces the same
        // way as that node while it flies.
        flyTarget.parent = spot;
        flyTarget.eulerAngles = spot.eulerAngles;

        // Offset from the current position in the player base's axes. Example: forward 6, side 2
        // and subPosition equal to camera right give 3 up, 6 forward and 2 to the right.
        Vector3 finalPosition = PlayerController.BaseTransform.up * 3.0f
            + PlayerController.BaseTransform.forward * forward_distance
            + subPosition * Distance_to_side;

        WorldTweenTarget = flyTarget;
		// The tween ends after die_time and calls completeCallback with funcParams, which is
		// CompleteFlyDie for hits.
		flyWorldTweener.Reset( die_time, type, completeCallback, funcParams );

		flyWorldTweenValue = flyWorldTweener.CreateTween(flyTarget.position, flyTarget.position + finalPosition );
	}

	/// <summary>
	/// Shows a short kick effect at the explosion mount and returns it to the pool after 0.5
	/// seconds.
	/// </summary>
	private void showGiantHitEffect() {
		Transform kGiantHitEffect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_NPC_Kick");
		
		if( kGiantHitEffect ) {
			kGiantHitEffect.transform.position = explosionTranform.position;
			kGiantHitEffect.transform.localRotation = Quaternion.identity;
			
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, kGiantHitEffect, 0.5f);
		}
	}

	/// <summary>
	/// Always returns false, so npcFlyByPlayer raises no toast request.
	/// </summary>
	private bool getNPCKeyEffect() {
		return false;
	}

	/// <summary>
	/// Returns the NPC to the pool immediately after the kick effect is placed at its position.
	/// </summary>
	private void triggerNpcObstacle() {
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam[]{(EventParam)19});

		Transform disapearObstacle = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_OB_Kick");
		
		disapearObstacle.position =  this.gameObject.transform.position;
		ObjectPoolManager.Despawn(SpawnPoolType.FXPool, disapearObstacle, 0.5f);
		DespawnMySelf( 0f );
	}

	/// <summary>
	/// Arcs the target toward a point 10 units ahead of the player along the camera's forward axis
	/// and 1.5 to its right. It advances at 1.3 per second, about 0.77 seconds in total. Height
	/// follows a sine arc 3 units above the start: at lerpPos 0.5, y = start + 5 + 3 for ground
	/// NPCs, or start + 1 + 3 for Top ones.
	/// </summary>
	private IEnumerator flyDie(Transform targetTransform) {
		float TrajectoryHeight = 5f;
		if (npcType == NpcType.Top)
			TrajectoryHeight = 1f;
		float flyDistance = 10.0f;
		Vector3 brginPosition = targetTransform.position;
		const float MisileSpeed = 1.3f;
		Vector3 flyPosition = PlayerController.BaseTransform.position
										+ ( Camera.main.transform.forward * flyDistance );
		Vector3 pathTotalMove = Vector3.zero;
		Transform transformPathTarget = PlayerController.BaseTransform.parent.transform;  

		Vector3 pathOldMove = transformPathTarget.position;
		float lerpPos = 0;
		while(lerpPos < 1)
		{
			flyPosition = PlayerController.BaseTransform.position
									+ ( Camera.main.transform.forward * flyDistance)
									+ ( Camera.main.transform.right * 1.5f);
			lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * MisileSpeed, 0, 1);
			
			Vector3 curPos = Vector3.Lerp(targetTransform.position, flyPosition, lerpPos);
			curPos.y = TrajectoryHeight * Mathf.Sin(lerpPos * Mathf.PI) + brginPosition.y +3;
			targetTransform.position = curPos;
			
			yield return null;
			
			pathTotalMove += transformPathTarget.position - pathOldMove;
			pathOldMove = transformPathTarget.position;
		}
		yield return new WaitForSeconds(-1.0f);

		showExplosionAfterDie();
		Despawn( 0f );
		
	}
	
	/// <summary>
	/// A hit counts as an attack unless all of these fail: Top NPC, sliding, side or top hit, lane
	/// change, or jump state 0. Only a frontal hit on a ground NPC while none of these hold reaches
	/// the damage checks.
	/// </summary>
	private bool checkCharacterAttack(eHitSideType colliderType) {

		if (npcType == NpcType.Top)
			return true;
		if(PlayerController.Sliding) {
			return true;
		}
		if(colliderType == eHitSideType.LeftSide || colliderType == eHitSideType.RightSide 
		   || colliderType == eHitSideType.TopSide) {
			return true;
		}
		if(PlayerController.RunCtrl.LaneChanging) {
			return true;
		}
		if((int)PlayerController.JumpCtrl.State == 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tween completion callback; funcParams from npcFlyByPlayer always form a non-null array, so a
	/// hit flight ends in an explosion and despawn.
	/// </summary>
	private void CompleteFlyDie(object[] data) {
		if (data != null) {
			showExplosionAfterDie();
			DespawnMySelf( 0f );
		}
	}

	private void ProcessShowHitEffect( Transform colliderTransform ) {
		// Stores the hit direction node so the spawn effect plays on the matching player effect
		// node.
		curNodeKey = GetDirection(colliderTransform);
		
		if( 0 < m_SpawnEffectObjectName.Length ) {
			PlayerController.Effect.PlayFX( m_SpawnEffectObjectName, curNodeKey, 0 );
		}
	}

	private void ProcessHitSound() {
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_multiple_normal));
	}

	/// <summary>
	/// The explosion is placed at the animated child and released to the pool after 2 seconds; the
	/// field is cleared at once because the pool now owns its lifetime.
	/// </summary>
	private void showExplosionAfterDie() {
		objExplosionDie = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_NPC_Explosion");
		
		if( objExplosionDie ) {
			objExplosionDie.transform.position = multiplier.position;

			objExplosionDie.transform.localRotation = Quaternion.identity;

			if( null != objExplosionDie )	{
				ObjectPoolManager.Despawn(SpawnPoolType.FXPool, objExplosionDie, 2.0f);
				
				objExplosionDie = null;
			}
		}
	}

	/// <summary>
	/// Releases a still-held explosion immediately instead of waiting for its timed despawn.
	/// </summary>
	private void hideExplosionAfterDie() {
		if( null != objExplosionDie ) {
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, objExplosionDie, 0f);
			
			objExplosionDie = null;
		}
	}

	/// <summary>
	/// NPCs return to the obstacle pool, the same pool this class uses to release weaponTrans.
	/// </summary>
	public override SpawnPoolType GetSpawnPoolType() {
		return SpawnPoolType.ObstaclePool;
	}
}
