/*
 * Runs a pickup that jumps in and then follows a lane path; when the player touches it, it flies
 * to the boss and damages it. On each spawn it picks the missile material by whether the
 * boss-attack-up skill is running, shows the lightning and target line, and enables a sub-object
 * after a delay. StartAppear stores the boss controller and its attack target, which AttackToBoss
 * needs later. A trigger hit runs ProcessDie, which stops path movement and starts AttackToBoss.
 * That coroutine flies the object in an arc to the target, damages the boss, enables item drops
 * and finally despawns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObstacleItemBossAttack : ObstacleBase
{
	[SerializeField]
	public SoundInfo dieSound;
    [HideInInspector]
    public CtrlMovePattern ctrlMovePattern;
    [HideInInspector]
    public CtrlMoveOnPath ctrlMoveOnPath;

    private Animator m_Animator;
    private CtrlBossBase m_ctrlBoss;
    /// <summary>
    /// Taken from the boss in StartAppear. AttackToBoss reads its position and climbs its parent
    /// chain to find the moving path object.
    /// </summary>
    private Transform m_objAttackTarget;
    private Transform m_objTransform;
    public GameObject activeSubObj;

    public GameObject objBossAttackStarDefault;
    public GameObject objBossAttackStarReverse;
    public GameObject objBossLightning;

    // Player에게 목표 지점이 잡혔을 때 표시되는 라인 이펙트
    [SerializeField]
    GameObject lightLine;

    /// <summary>
    /// The -1 default makes ProcessDie skip the flight to the boss. The same value is the wait
    /// before despawning once the hit lands.
    /// </summary>
    public float dieDespawnTime = -1.0f;	// 충돌시 Destroy 처리되기까지의 시간
    public float fAttackDuration = 0.3f;
    public float fDamage = 10.0f;
    public float dropDuration = 1.0f;
    public float activeSubObjDelay = 0.36f;

    public Material m_bossAttackDefaultMaterial;
    public Material m_bossAttackUpMaterial;
    
    public List<MeshRenderer> m_listMissileMesh = new List<MeshRenderer>();
    /// <summary>
    /// Fraction of the flight covered per second; at 1.0 the flight takes about one second.
    /// </summary>
    public float MisileSpeed = 1.0f;
    /// <summary>
    /// Raised to the start-to-target height gap when a flight begins, and it keeps that value on
    /// this instance afterwards.
    /// </summary>
    public float TrajectoryHeight = 10.0f;
	public override void Awake()
	{
		base.Awake();
		m_objTransform = transform;
		m_Animator = CommonUtil.GetFirstComponent< Animator >(transform);
        ctrlMovePattern = GetComponent<CtrlMovePattern>();
        ctrlMoveOnPath = GetComponent<CtrlMoveOnPath>();
	}


    // Use this for initialization
    public override void Start()
	{
		base.Start();
	}
	

	public override void OnEnable()
	{
		base.OnEnable();

		m_IsStartedBreakingSystem	= false;

        StopCoroutine("DieDespawn");
	}

    public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();

        // Each mesh gets a single-material array: the boosted material while the skill is running,
        // otherwise the default.
        SkillBase SkillNB = PlayerController.FindSkill (SkillType.BossAttackUpSkill);
        for( int i = 0; i < m_listMissileMesh.Count; ++i )
        {
            if (SkillNB != null && SkillNB.IsSkillRunning == true)
            {
                m_listMissileMesh[i].renderer.materials = new Material[] { m_bossAttackUpMaterial };
            }
            else
            {
                m_listMissileMesh[i].renderer.materials = new Material[] { m_bossAttackDefaultMaterial };
            }
        }

        // Both star effects start hidden, and AttackToBoss shows one of them at launch.
        // ActiveSubObj runs after activeSubObjDelay seconds.
        objBossAttackStarDefault.SetActive(false);
        objBossAttackStarReverse.SetActive(false);
        objBossLightning.SetActive(true);
        lightLine.SetActive(true);
        Invoke("ActiveSubObj", activeSubObjDelay);
	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();

		if (m_IsStartedBreakingSystem)
		{
			ComputeBreakingSystem();
		}
	}

	public override SpawnPoolType GetSpawnPoolType()
	{
        return SpawnPoolType.IngameItemPool;
	}
	
    void ActiveSubObj()
    {
        activeSubObj.SetActive(true);
    }

    protected override bool ProcessTriggerEnter(Collider kCollider)
    {
        // Counts only a player-tagged collider, while no boss rigid hit is in progress and the
        // object still has a parent.
        if (CheckCollisionFromPlayer(kCollider.tag) && 
            InGameParameters.bossObstacleRigitHit == false &&
            cachedTransform.parent != null)
        {
            ProcessDie();
            return true;
        }

        return false;
    }

    protected override bool ProcessCollisionEnter(Collision kCollision)
    {
        return true;
    }
    public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
    {
        return true;
    }

    public virtual void PlayDieSound()
    {
        if (dieSound != null && dieSound.category != eSoundCategory.NONE)
        {
            if (m_AudioObject != null)
            {
                m_AudioObject.Stop();
            }

            m_AudioObject = GameObjectSingleton<SoundManager>.Instance.Play(dieSound.itemName, m_CachedTransform);
        }
    }

	/// <summary>
	/// Returns false with no effect after game over, and true otherwise.
	/// </summary>
	public override bool ProcessDie()
	{
        if (InGameManager.IsGameOver)
        {
            return false;
        }

        ClearAudioObjList();
		PlayDieSound();

        // 멈춤
        if (ctrlMoveOnPath != null)
        {
            ctrlMoveOnPath.OnStopMoveOnPath();
        }

        if (dieDespawnTime != -1)
        {
            StartCoroutine("AttackToBoss");
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, 3);

		return true;
	}

    /// <summary>
    /// Breaking is turned off first so ComputeBreakingSystem does not act during the flight.
    /// Without a boss controller the flight and damage are skipped and the object just despawns
    /// after the wait.
    /// </summary>
    IEnumerator AttackToBoss()
    {
        m_IsStartedBreakingSystem = false;

        if (m_ctrlBoss != null)
        {
            objBossLightning.SetActive(false);

            // 4시 방향
            if (CtrlBossBase.IsReverse)
                objBossAttackStarReverse.SetActive(true);
            // 1시 방향
            else
                objBossAttackStarDefault.SetActive(true);

            Vector3 vecStart = m_objTransform.position;
            Vector3 vecEnd = m_objAttackTarget.position;

            Vector3 pathTotalMove = Vector3.zero;
            // The path object is the target's grandparent, or the next parent up when the
            // grandparent has no CtrlMoveOnPath.
            Transform transformPathTarget = this.m_objAttackTarget.transform.parent.parent.transform;
            if (transformPathTarget.GetComponent<CtrlMoveOnPath>() == null)
                transformPathTarget = transformPathTarget.parent.transform;

            Vector3 pathOldMove = transformPathTarget.localPosition;

            // Worked example: start y 0, target y 4, height 10. The gap is 4, so lerpPercent is 1
            // - 4/10/2 = 0.8. The sine peaks at y 10 when lerpPos is 0.625. At lerpPos 1 it gives
            // about 5.88, which is why the position is snapped to the target after the loop.
            float heightGap = Mathf.Abs(vecStart.y-vecEnd.y);
            TrajectoryHeight = Mathf.Max(TrajectoryHeight, heightGap);
            float lerpPercent = 1.0f - heightGap / TrajectoryHeight / 2.0f;

            float lerpPos = 0.0f;
            while (lerpPos < 1.0f)
            {
                // 조금씩 박스가 날라간다.
                lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * MisileSpeed, 0.0f, 1.0f);

                Vector3 curPos = Vector3.Lerp(vecStart, vecEnd, lerpPos);
                curPos.y = (TrajectoryHeight - vecStart.y) * Mathf.Sin(lerpPos * lerpPercent * Mathf.PI) + vecStart.y;

                m_objTransform.LookAt(curPos + pathTotalMove);
                m_objTransform.position = curPos + pathTotalMove;

                yield return null;
                // After each frame the path object's local movement is added to an offset on both
                // the aim and the position, so the arc follows a target that moves along its path.
                pathTotalMove += transformPathTarget.localPosition - pathOldMove;
                pathOldMove = transformPathTarget.localPosition;

            }

            m_objTransform.position = m_objAttackTarget.position;

            // Damage is the runner's total power plus the bonus that BossAttackUpSkill computes
            // from it.
            float bossDamage = InGameParameters.Runner.TotalPower;
            float addBossDamage = BossAttackUpSkill.GetBossDamageBonus(bossDamage);
            bossDamage += addBossDamage;

            m_ctrlBoss.OnAttacked(bossDamage);
            m_ctrlBoss.attackSpawner.EnableDropItem(dropDuration);
        }

        yield return new WaitForSeconds(dieDespawnTime);

        DespawnMySelf(0.0f);
    }

	public override void StartAppear(Vector3 _vecStart, Vector3 _vecEnd, float relativeSpeed, CtrlBossBase bossCtrl)
	{
		base.StartAppear(_vecStart, _vecEnd, relativeSpeed, bossCtrl);

        m_ctrlBoss = bossCtrl;
        m_objAttackTarget = m_ctrlBoss.objAttackTarget;

        ctrlMovePattern.OnStartJumpPattern(_vecStart, _vecEnd, StopAppear);
    }

	public override void StopAppear()
	{
        StartMove();

        if (ctrlMoveOnPath != null)
        {
            ctrlMoveOnPath.OnCreatePath();

            eLineType eType = ctrlMoveOnPath.GetLineTypeByPos(transform.position);
            ctrlMoveOnPath.OnStartMoveOnPath(eType);
        }

    }

	public override void StartMove()
	{
		base.StartMove();
	}

	public override void StopMove(bool playStopSound)
	{
		base.StopMove(playStopSound);
	}

	/// <summary>
	/// Casts the state to int for ActionState and fires Play. The step argument is not sent to the
	/// animator.
	/// </summary>
	protected void ChangeActionState(ACTION_STATE _eState, float _fStep)
	{
		m_Animator.SetInteger("ActionState", (int)_eState);
		m_Animator.SetTrigger("Play");
    }

    /// <summary>
    /// Same per-frame poll as the boss-spawn obstacle: layer 0 must be in the state named after the
    /// enum value, at 0.99 normalized time or later.
    /// </summary>
    protected IEnumerator OnWaitForActionComplete(ACTION_STATE _eState)
    {
        AnimatorStateInfo animStateInfo;
        while (true)
        {
            animStateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
            if (true == animStateInfo.IsName(_eState.ToString()) && animStateInfo.normalizedTime >= 0.99f)
            {
                break;
            }

            yield return 0;
        }

    }

}
