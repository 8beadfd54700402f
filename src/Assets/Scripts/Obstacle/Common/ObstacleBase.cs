/*
 * Shared obstacle behaviour: decides what happens when the player runs into an obstacle and
 * applies the crash or the death. Damage is worked out on each spawn from the theme, the damage
 * type and the current power. A collision then passes through the pass skill, the destroy and
 * shield skills, the invincibility check and, for physics collisions only, a side-angle check
 * driven by the m_SideCheck bit mask, before ProcessDie either crashes the player or kills them.
 * The class also plays the Idle, Crash and Stop clips by name and manages a looping move sound.
 */
using UnityEngine;

public class ObstacleBase : MapObjectBase
{
    [SerializeField]
    protected ObstacleDamageType obstacleDamageType = ObstacleDamageType.Normal;

    [SerializeField]
    public SoundInfo moveSound;

    public enum ObstacleType
    {
        NORMAL = 0,
        DESTRUCTION = 1,
        NPC = 2
    }

    [SerializeField]
    public ObstacleType obstacleType = ObstacleType.NORMAL;

    [SerializeField]
    public OBSTACLE_DESTROY_TYPE destroyType = OBSTACLE_DESTROY_TYPE.NONE;

	[SerializeField]
	public bool isSlopeType;

    public class CharSkillState
    {
        public bool m_MightyModeActive = false;
        public bool m_ShieldSkillActive = false;
    };
    /// <summary>
    /// Static, so a single state object is shared by every obstacle; the Listen methods below
    /// toggle its two flags.
    /// </summary>
    protected static CharSkillState m_CharSkillState = new CharSkillState();
    static public void RegistListener()
    {
    }
    static private void ListenActiveMightMode()
    {
        m_CharSkillState.m_MightyModeActive = true;
    }
    static private void ListenInactiveMightMode()
    {
        m_CharSkillState.m_MightyModeActive = false;
    }
    static private void ListenActiveShieldSkill()
    {
        m_CharSkillState.m_ShieldSkillActive = true;
    }
    static private void ListenInactiveShieldSkill()
    {
        m_CharSkillState.m_ShieldSkillActive = false;
    }

	[SerializeField]
	[HideInInspector]
	protected int m_SideCheck = 2;

    /// <summary>
    /// Damage this obstacle deals, recomputed on every spawn; ProcessDie scales it again for
    /// low-level accounts.
    /// </summary>
    protected float m_damage = 20.0f;

    protected Animation m_CachedAnimation = null;

    protected Vector3 v3Breaking = Vector3.zero;
    protected DieDirection m_DieDirection = null;    
    protected bool m_IsStartedBreakingSystem;
	/// <summary>
	/// Set by StartAppear and used by ComputeBreakingSystem as the distance moved along local z per
	/// second.
	/// </summary>
	protected float m_fRelativeSpeedByPlayerSpeed = 0f;

	//---------------------------------------------------------
	public override void Awake()
	{
		base.Awake();

		m_CachedAnimation = animation;
		// May be null; ProcessDie checks it before calling ShowDie.
		m_DieDirection = cachedTransform.GetComponent<DieDirection>();
	}

    public override void OnSpawnEnable()
    {
        base.OnSpawnEnable();

        
        // Fallbacks used when obstacleDamageType matches neither case in the switches below.
        float baseDamage = 20.0f;
        float variableValue = 5.0f;

        if (InGameParameters.ThemeId == 101)            //  지하철역 테마
        {
            switch (obstacleDamageType)
            {
            case ObstacleDamageType.Small:
                baseDamage = InGameParameters.gamepoint.damage_group11;
                variableValue = InGameParameters.gamepoint.damage_group11_down;
                break;
            case ObstacleDamageType.Normal:
                baseDamage = InGameParameters.gamepoint.damage_group12;
                variableValue = InGameParameters.gamepoint.damage_group12_down;
                break;
            }
        }
        else
        {
            switch (obstacleDamageType)
            {
            case ObstacleDamageType.Small:
                baseDamage = InGameParameters.gamepoint.damage_group01;
                variableValue = InGameParameters.gamepoint.damage_group01_down;
                break;
            case ObstacleDamageType.Normal:
                baseDamage = InGameParameters.gamepoint.damage_group02;
                variableValue = InGameParameters.gamepoint.damage_group02_down;
                break;
            }
        }
        //  전력에 따른 데미지 차이
        float delta = variableValue *((InGameParameters.CurrentPower -50 ) / 800);
        // The reduction grows with power above 50 and is clamped to 0..variableValue. Example:
        // variableValue 5 and power 850 give 5 * (800 / 800) = 5, the whole reduction, so a base
        // of 20 becomes m_damage 15; higher power is clamped to that same 5, and power at or below
        // 50 takes nothing off.
        if (delta < 0)
            delta = 0;
        if (delta > variableValue)
            delta = variableValue;

        m_damage = baseDamage - delta;

        
        //  idle 애니메이션 설정
        SetIdleAnimation();

		if(isSlopeType)
		{
			//프론트만 체크되도록....
			SetColliderSide( ColliderSideType.FrontSide, false );
		}
    }

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();

        if( null != m_CachedAnimation ){
            m_CachedAnimation.Stop();
        }

		// Restores the spawn-time mask so a reused instance does not keep sides set during its
		// previous life.
		m_SideCheck = 2;
    }

    //  idle 애니메이션 세팅하기..
    void SetIdleAnimation()
    {
        // Plays Idle only when the clip exists, so obstacles without that clip or without an
        // Animation component stay still.
        if (null != m_CachedAnimation &&
            m_CachedAnimation.GetClip("Idle"))
        {
            m_CachedAnimation.Play("Idle");
        }
    }

    /// <summary>
    /// Sets or clears one side bit without touching the others. Example: with mask 2, enabling a
    /// side worth 4 gives 6 and disabling it again gives 2. On a slope obstacle, enabling any side
    /// is followed by clearing FrontSide; that inner call passes false, so it does not recurse
    /// again.
    /// </summary>
    public void SetColliderSide(ColliderSideType SideType, bool Enable)
    {
        if (Enable)
            m_SideCheck |= (int)SideType;
        else
            m_SideCheck &= ~(int)SideType;
		
		if( isSlopeType && Enable)
		{
			//원래 사망체크 = Front
			SetColliderSide(ColliderSideType.FrontSide, false);
		}
    }

	/// <summary>
	/// Replaces the whole mask with this one side rather than adding to it; on a slope obstacle
	/// FrontSide is then cleared, so passing FrontSide leaves the mask at 0.
	/// </summary>
	public void SetColliderSide( ColliderSideType sideType ){
		m_SideCheck = (int)sideType;
		
		if(isSlopeType)
		{
			//원래 사망체크 = Front
			SetColliderSide(ColliderSideType.FrontSide, false);
		}
	}

    /// <summary>
    /// True when any bit of SideType is set in the mask.
    /// </summary>
    public bool GetColliderSide(ColliderSideType SideType)
    {
        return ((m_SideCheck & (int)SideType) != 0);
    }

    /// <summary>
    /// Returns true when the hit kills, or the game is already over, and false when the player only
    /// crashes. Accounts at level 7 or below take 80 percent: m_damage 15 becomes 12. With no
    /// account the level counts as 8, so full damage applies. InGameParameters.isReadyToDie chooses
    /// between crash and death using the scaled damage.
    /// </summary>
    public virtual bool ProcessDie()
    {
        float baseDeath = m_damage;
        int nServerSideLevel;
        if( GameInfoManager.GetAccount() == null)
            nServerSideLevel = 8;
        else
            nServerSideLevel = (int) GameInfoManager.GetAccount().level;

        if (nServerSideLevel <= 7)
            baseDeath *= 0.8f;
        
        // Checked before any effect, so a hit after game over counts as a death without crashing,
        // events or animation.
        if (InGameManager.IsGameOver)
            return true;
        // Raised before the death check, so it is set for both the crash and the death outcome.
        PlayerController.obstacleMatchFlag = true;

		if(!InGameParameters.isReadyToDie(baseDeath))
		{
            CrashPlayer(baseDeath);
            return false;
        }

        // Death path: reports the damage with a true flag where the crash path passes false,
        // records CRASH as the death type, then plays the Crash clip and the die direction when
        // present.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyDamaged, baseDeath, true);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousDeath, 0);

        InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.CRASH;

        if( null != m_CachedAnimation && 
            m_CachedAnimation.GetClip("Crash") ){
            m_CachedAnimation.Play("Crash");
        }

        if (m_DieDirection != null){
            m_DieDirection.ShowDie();
        }

        return true;
    }

	protected void CrashPlayer( float hitDamage ){
        // This only logs; the crash still goes ahead when the player is already invincible or in
        // fever mode.
        if (InGameManager.Invincible || PlayerController.FindSkill( SkillType.FeverModeSkill ).IsSkillRunning)
            Debug.LogError("#39 error : Invicible : " + InGameManager.Invincible + " IsSkill : " + PlayerController.FindSkill(SkillType.FeverModeSkill).IsSkillRunning + " CrashPlayer : " + gameObject.name );

        CameraSelector.ShakeClash();

		// Same Invincible(2f, ...) call the shield branches make after breaking a shield.
		PlayerController.Skill.Invincible(2f, true, false, true);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyDamaged, hitDamage, false);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.ObstacleCrash);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.StopNearCombo);

	}

	/// <summary>
	/// Physics entry point. The checks run in a fixed order and the first that handles the hit
	/// stops the rest: pass skill, destroy and shield skills, invincibility, then the side-angle
	/// check, so only a hit on a side enabled in m_SideCheck reaches ProcessDie. The first contact
	/// normal is negated before the skill checks, which compare it with the player's up and
	/// forward. Returns true when a skill or invincibility absorbed the hit and false otherwise,
	/// including after ProcessDie.
	/// </summary>
	protected override bool ProcessCollisionEnter(Collision kCollision)
	{
        if (base.ProcessCollisionEnter(kCollision) && CheckCollisionFromPlayer(kCollision.gameObject.tag))
        {
            DebugPathDrawer.UpdatePath(PlayerController.RigidbodyTransform.GetInstanceID(), kCollision.contacts[0].point, 0, Color.black, false, false);

            if (SkillObstaclePass(-kCollision.contacts[0].normal))
            {
                return true;
            }

            if (SkillObstacleDestroy(-kCollision.contacts[0].normal))
            {
                return true;
            }

            if (IsInvincibleToObstacle())
            {
                return true;
            }

            if (IsValidAngleToObstacle(kCollision))
            {
                ProcessDie();
            }
        }

		return false;
	}

    /// <summary>
    /// Entry point for callers that supply their own normal and contact point; the normal is used
    /// as given. Unlike the Collision overload there is no side-angle check, so any player hit that
    /// no skill or invincibility absorbs calls ProcessDie, and it returns true in every case.
    /// </summary>
    public virtual bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
	{
        if (CheckCollisionFromPlayer(kCollisionTransform.gameObject.tag))
        {
            DebugPathDrawer.UpdatePath(PlayerController.RigidbodyTransform.GetInstanceID(), contactPoint, 0, Color.black, false, false);

            if (SkillObstaclePass(normalVector))
            {
                return true;
            }

            if (SkillObstacleDestroy(normalVector))
            {
                return true;
            }

            if (IsInvincibleToObstacle())
            {
                return true;
            }

            ProcessDie();
		}
		
		return true;
	}

    /// <summary>
    /// Classifies where this obstacle lies around the player from the angle between the player's
    /// axes and the direction to the obstacle, tested in order: within 47 degrees of forward is
    /// FrontSide, within 47 degrees of player.right is LeftSide, 135 or more from right is
    /// RightSide, 135 or more from up is TopSide, and anything else is None. Example: an obstacle
    /// 60 degrees off forward toward player.right is 30 degrees from right, so LeftSide.
    /// </summary>
    public eHitSideType GetCheckSideType( Transform player )
    {
        Vector3 middle = cachedTransform.position - player.position;

        float theta = Vector3.Angle( player.forward, middle);
        theta = Mathf.Abs(theta);
        if (theta <= 47)
            return eHitSideType.FrontSide;

        theta = Vector3.Angle( player.right, middle);
        theta = Mathf.Abs(theta);
        if (theta <= 47)
            return eHitSideType.LeftSide;
        else if(theta >= 135 && theta <= 180)
            return eHitSideType.RightSide;

        theta = Vector3.Angle( player.up, middle);
        theta = Mathf.Abs(theta);
        if (theta >= 135 && theta <= 180)
            return eHitSideType.TopSide;

        return eHitSideType.None;
    }

    /// <summary>
    /// Walks the skills in a fixed priority and lets the first active one absorb the hit, returning
    /// true; false means no skill applied and the caller goes on to the invincibility and death
    /// checks. ObstacleDestroy only acts on non-NORMAL obstacles, BigJump acts while its
    /// IsInvincible flag is set, and RadiusObstacleSkill absorbs the hit with no other effect. When
    /// several skills are active, only the first in this list reacts.
    /// </summary>
    public bool SkillObstacleDestroy(Vector3 normalVector)
    {
        SkillBase skill = PlayerController.FindSkill(SkillType.ObstacleDestroy);
        if (skill != null && skill.IsSkillRunning && obstacleType != ObstacleType.NORMAL)
        {
            ObstacleDestroySkill obsSkill = skill as ObstacleDestroySkill;
            obsSkill.CrashObstacle(this);
            return true;
        }

        skill = PlayerController.FindSkill(SkillType.BigJumpSkill);
        if(skill != null && ((BigJumpSkill)skill).IsInvincible)
        {
            BigJumpSkill bigjumpSkill = skill as BigJumpSkill;
            bigjumpSkill.CrashBigJump(this);
            return true;
        }

        skill = PlayerController.FindSkill(SkillType.RadiusObstacleSkill);
        if (skill != null && skill.IsSkillRunning)
        {
            return true;
        }

        skill = PlayerController.FindSkill(SkillType.StartDashSkill);
        if (skill != null && skill.IsSkillRunning)
        {
            // Filter repeated in each skill branch below: a normal obstacle ignores normals within
            // about 45 degrees of the player's up (dot above 0.7), and a slope obstacle ignores
            // normals within about 26 degrees of forward or backward (|dot| above 0.9) or within
            // about 72 degrees of up (dot above 0.3). A zero normal skips the filter. The method
            // still returns true, so the hit is absorbed without crashing the obstacle.
            if (!isSlopeType  && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }
            
            // Reached only when the filter above did not return, so the obstacle is crashed only
            // for hits outside those angles.
            StartDashSkill startDashSkill = skill as StartDashSkill;
            startDashSkill.CrashObstacle(this);
            return true;
        }

        skill = PlayerController.FindSkill(SkillType.GiantSkill);
        if (skill != null && skill.IsSkillRunning)
        {

            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            GiantModeSkill GiantSkill = skill as GiantModeSkill;
            GiantSkill.CrashGiant(this);
            return true;
        }

        skill = PlayerController.FindSkill(SkillType.FeverModeSkill);
        if (skill != null && skill.IsSkillRunning)
        {
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            FeverRunSkill feverRunSkill = skill as FeverRunSkill;
            feverRunSkill.CrashFever(this);

            return true;
        }
        //  궁극기 전용.. 파괴효과 & 충돌 무시
        skill = PlayerController.FindSkill(SkillType.GuardBarrier);
        if (skill != null && skill.IsSkillRunning)
        {
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            GuardBarrierSkill guardSkill = skill as GuardBarrierSkill;
            guardSkill.ClashObstacle(this);
            return true;
        }    

        skill = PlayerController.FindSkill(SkillType.ShieldSkill);
        if (skill != null && skill.IsSkillRunning)
        {
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            // Shield branches return early while the player is already invincible, so the shield
            // is kept; otherwise the shield breaks and the same Invincible(2f, ...) call as in
            // CrashPlayer follows.
            if( InGameManager.Invincible )
                return true;

            ShieldSkill shieldSkill = skill as ShieldSkill;
            shieldSkill.BreakShield(this);

            PlayerController.Skill.Invincible(2f, true, false, true);
            return true;
        }

		skill = PlayerController.FindSkill(SkillType.CharShieldSkill);
		if (skill != null && skill.IsSkillRunning)
		{
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            if (InGameManager.Invincible)
                return true;

			CharShieldSkill shieldSkill = skill as CharShieldSkill;
			shieldSkill.BreakShield(this);
			
			PlayerController.Skill.Invincible(2f, true, false, true);
			return true;
        }

        skill = PlayerController.FindSkill(SkillType.UnlimitiedShield);
        if (skill != null && skill.IsSkillRunning)
        {
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            if (InGameManager.Invincible)
                return true;

            UnlimitedShieldSkill shieldSkill = skill as UnlimitedShieldSkill;
            shieldSkill.BreakShield(this);
            PlayerController.Skill.Invincible(2f, true, false, true);
            return true;
        }

        skill = PlayerController.FindSkill(SkillType.BeginnerShield);
        if (skill != null && skill.IsSkillRunning)
        {
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            if (InGameManager.Invincible)
                return true;

            BeginnerShieldSkill shieldSkill = skill as BeginnerShieldSkill;
            shieldSkill.BreakShield(this);

            PlayerController.Skill.Invincible(2f, true, false, true);
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Checked before the destroy skills by both collision entry points. While ObstaclePass runs,
    /// filtered normals return true as in SkillObstacleDestroy; otherwise the hit is absorbed only
    /// when IsPass is set, and with IsPass false the method returns false so the remaining checks
    /// still run.
    /// </summary>
    public bool SkillObstaclePass(Vector3 normalVector)
    {
        SkillBase skill = PlayerController.FindSkill(SkillType.ObstaclePass);
        if (skill != null && skill.IsSkillRunning)
        {
            if (!isSlopeType && normalVector != Vector3.zero && Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.7f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                return true;

            if (isSlopeType && normalVector != Vector3.zero)
            {
                if (Mathf.Abs(Vector3.Dot(PlayerController.RigidbodyTransform.forward, normalVector)) > 0.9f)
                    return true;

                if (Vector3.Dot(PlayerController.RigidbodyTransform.up, normalVector) > 0.3f)                // 인덱스 0번 노말벡터는 물건이 플레이어 천장에 충돌했을 때
                    return true;
            }

            ObstaclePassSkill obsSkill = skill as ObstaclePassSkill;
            if (obsSkill.IsPass)
            {
                obsSkill.PassObstacle(this);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Either an active GuardBarrier or global invincibility absorbs the hit, and the OBJECTPASS
    /// action event fires once in both cases.
    /// </summary>
    public bool IsInvincibleToObstacle()
    {
        bool isInvincibleCondition = false;

        if (InGameParameters.FindAndCheckSkill(SkillType.GuardBarrier))
        {
            isInvincibleCondition = true;
        }

        if( InGameManager.Invincible )
        {
            isInvincibleCondition = true;
        }

        if (isInvincibleCondition)
        {
			EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, (int)VARIOUS_ACTION_TYPE.OBJECTPASS);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides whether a physics hit lands on a side enabled in m_SideCheck. For each enabled side
    /// it compares the first contact normal with the obstacle's matching axis and accepts when
    /// |dot| is above 0.9, within about 26 degrees either way. Example: a normal along the
    /// obstacle's forward gives |dot| 1 and counts as a front hit, while one at 45 degrees gives
    /// about 0.71 and does not. Left and right share one test against the right axis, so enabling
    /// either accepts hits on both.
    /// </summary>
    public bool IsValidAngleToObstacle(Collision kCollision)
    {
        ContactPoint collisionPoint = kCollision.contacts[0];

        if (GetColliderSide(ColliderSideType.FrontSide))
        {
            float dotValue = Vector3.Dot(collisionPoint.normal, cachedTransform.forward);
            dotValue = Mathf.Abs(dotValue);

			if( dotValue > 0.9f ) {
				return true;
			}
            // Second front test: also accepts when the hit collider's own forward lines up with
            // the obstacle's forward, whatever the contact normal.
            dotValue = Vector3.Dot(collisionPoint.thisCollider.gameObject.transform.forward, cachedTransform.forward);
            dotValue = Mathf.Abs(dotValue);

            if (dotValue > 0.9f)
            {
                return true;
            }
        }
        if (GetColliderSide(ColliderSideType.TopSide))
        {
            float dotValue = Vector3.Dot(collisionPoint.normal, cachedTransform.up);
            dotValue = Mathf.Abs(dotValue);

			if( dotValue > 0.9f ) {
				return true;
			}
        }
        if (GetColliderSide(ColliderSideType.LeftSide) || 
			GetColliderSide(ColliderSideType.RightSide) )
        {
            float dotValue = Vector3.Dot(collisionPoint.normal, cachedTransform.right);
            dotValue = Mathf.Abs(dotValue);

			if( dotValue > 0.9f ) {
				return true;
			}
        }

        return false;
    }

	/// <summary>
	/// The base version only stores the relative speed; the start, end and boss arguments are left
	/// to overrides.
	/// </summary>
	public virtual void StartAppear( Vector3 _vecStart, Vector3 _vecEnd, float relativeSpeed, CtrlBossBase bossCtrl = null )
	{
		m_fRelativeSpeedByPlayerSpeed = relativeSpeed;
	}
	
	public virtual void StopAppear(){
	}

	public virtual void PlayMoveSound()
	{
		if (moveSound != null && moveSound.category != eSoundCategory.NONE)
		{
			// A sound still playing from an earlier call is stopped before a new one starts.
			if (m_AudioMoveObject != null && m_AudioMoveObject.IsPlaying())
			{
				m_AudioMoveObject.Stop();
			}
			
			m_AudioMoveObject = GameObjectSingleton<SoundManager>.Instance.Play(moveSound.itemName, m_CachedTransform);
			// Only looping sounds are kept in m_AudioMoveObject so StopMoveSound has something to
			// stop; a one-shot is left to finish on its own.
			if (m_AudioMoveObject != null && m_AudioMoveObject.audioItem.Loop == AudioItem.LoopMode.DoNotLoop )
				m_AudioMoveObject = null;
		}
	}
	
	/// <summary>
	/// If the held audio object still plays this obstacle's move sound, it is unparented so it no
	/// longer follows the obstacle, then stopped with the sub item's fade-out when there is one. An
	/// object now playing another sound is unparented only once it has stopped. The reference is
	/// cleared either way.
	/// </summary>
	public virtual void StopMoveSound(){
		if ( m_AudioMoveObject != null ) {
			if( moveSound.itemName.Equals( m_AudioMoveObject.audioID ) ) {
				m_AudioMoveObject.transform.parent = null;
				if (m_AudioMoveObject.subItem != null)
					m_AudioMoveObject.Stop(m_AudioMoveObject.subItem.FadeOut);
				else
					m_AudioMoveObject.Stop();
			} else if( !m_AudioMoveObject.IsPlaying() ) {
				m_AudioMoveObject.transform.parent = null;
			}
			
			m_AudioMoveObject = null;
		}
	}

	/// <summary>
	/// The base version only starts the move sound; DynamicObstacle calls it before enabling its
	/// stage objects.
	/// </summary>
	public virtual void StartMove(){
        PlayMoveSound();
	}

	/// <summary>
	/// Plays the Stop clip when present, then stops the move sound.
	/// </summary>
	public virtual void StopMove(bool playStopSound)
    {
        if (null != m_CachedAnimation && m_CachedAnimation.GetClip("Stop"))
        {
            m_CachedAnimation.Play("Stop");
        }
        StopMoveSound();
    }

    public virtual void StopAnimation()
    {
        m_CachedAnimation.Stop();
    }

    public override SpawnPoolType GetSpawnPoolType()
    {
        return SpawnPoolType.ObstaclePool;
    }

    /// <summary>
    /// Moves the obstacle back along local z by its relative speed scaled by frame time. Example:
    /// relative speed 10 at 60 frames per second moves it about 0.167 units per call, so calling it
    /// once per frame gives 10 units per second.
    /// </summary>
    protected void ComputeBreakingSystem()
    {
        v3Breaking = transform.localPosition;
        v3Breaking.z -= m_fRelativeSpeedByPlayerSpeed * Time.deltaTime;
        transform.localPosition = v3Breaking;
    }

    /// <summary>
    /// The base version only raises m_IsStartedBreakingSystem.
    /// </summary>
    public virtual void DetachedFromSpawnSystem()
    {
        m_IsStartedBreakingSystem = true;
    }
}
