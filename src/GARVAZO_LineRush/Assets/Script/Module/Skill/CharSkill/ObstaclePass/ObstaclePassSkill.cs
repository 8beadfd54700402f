/*
 * Lets the character pass obstacles: when the ninja skill event arrives, it swaps the body mesh to
 * a transparent material, hides the eye and mouth renderers and stores dash settings. Initialize
 * caches the renderers and original material and subscribes to energy damage; CleanUp
 * unsubscribes. PassObstacle restarts a short dash coroutine that raises speed, turns off ground
 * collision checks, may heal and fires skill-type events. SkillDisable undoes the speed,
 * collision, material and effects, then calls Invincible with 2 seconds.
 */
using UnityEngine;

using System.Collections;

public class ObstaclePassSkill : SkillBase
{
	[SerializeField]
	Material	transparentMaterial;
    private Material originalMaterial;

	/// <summary>
	/// Starts true; the ninja event sets it true, while the Franken event and SkillDisable set it
	/// false.
	/// </summary>
	bool		m_isPass = true;
	public bool	IsPass
	{
		get { return m_isPass; }
	}

	SkinnedMeshRenderer	charMesh;
    private Renderer m_eyeRender;
    private Renderer m_mouthRender;

	protected override void Awake()
	{
		base.Awake();

		skillType = SkillType.ObstaclePass;
		
		listItemEventType.Add(SkillEventManager.SkillEventType.CharNinjaLeonard);
	}
	
	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}

	public override void Initialize()
	{
		base.Initialize();

		charMesh = CommonUtil.GetFirstComponent<SkinnedMeshRenderer>(PlayerController.CharTransform);
		// The eye and mouth renderers stay null when no child with that name is found, so every
		// later use checks for null.
		GameObject eyeParent = CommonUtil.FindChildGameObject(PlayerController.CharTransform.gameObject, "eye", true);
		if (eyeParent != null) {
			m_eyeRender = CommonUtil.FindChildGameObject(PlayerController.CharTransform.gameObject, "eye", true).GetComponent<Renderer>();
		}
		GameObject mouthParent = CommonUtil.FindChildGameObject(PlayerController.CharTransform.gameObject, "mouth", true);
		if (mouthParent != null) {
			m_mouthRender = CommonUtil.FindChildGameObject(PlayerController.CharTransform.gameObject, "mouth", true).GetComponent<Renderer>();
		}
        // Captured once here so hideTransparentMaterial can restore it; Initialize must run before
        // the ninja event swaps the material.
        originalMaterial = charMesh.renderer.material;

		EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyDamaged, OnDamageEvent);
	}

	public override void Reset()
	{
	}

	public override void CleanUp()
	{
		base.CleanUp();
		
		EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyDamaged, OnDamageEvent);
	}

	public override void SkillEnable(float time = -1)
	{
		base.SkillEnable(time);
	}

	public override void SkillDisable()
	{
		base.SkillDisable();
		
        m_isPass = false;
		hideTransparentMaterial();
		// Stopping by string only halts coroutines started by name, which is how PassObstacle
		// starts the dash.
		StopCoroutine("startDashSpeedUp");
        StopCoroutine("StartGinatSkillEnable");
 		StopCoroutine("startDashSpeedUpTest");
		// Needed because a dash stopped mid-wait never reaches its own ClearSpeed, and ground
		// collision checks would stay off.
		PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.PassDash, 0.1f);
		PlayerController.Ground.collisionCheck = true;
		
		if(m_dashEffect)
		{
			HideEffect(m_dashEffect, 0);
			m_dashEffect = null;
		}
		if(m_lightEffect)
		{
			HideEffect(m_lightEffect, 0);
			m_lightEffect = null;
		}

		PlayerController.Skill.Invincible(2f, true, false, true);

	}

	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(type, pars);
		switch(type)
		{
		case SkillEventManager.SkillEventType.CharNinjaLeonard:
			m_isPass = true;
			// The first parameter's fval is the skill duration handed to SkillEnable.
			float skillEnableTIme = pars[0].fval;
			SkillEnable(skillEnableTIme);
			showTransparentMaterial();
			// Dash speed and duration are read here, so every later dash uses these values.
			m_dashSpeed = LineRushValues.Data.dashMoveData.runSpeed;
			m_dashDuration = LineRushValues.Data.dashMoveData.increaseTime;
			m_lightEffect = ShowEffect("E_Skill_04_Ninja_Light", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), -1, false);
            
            break;
		case SkillEventManager.SkillEventType.CharFrankenLeonard:
			SkillEnable();
			m_isPass = false;
			break;
		}
	}

	private void showTransparentMaterial()
    {
		charMesh.renderer.material = transparentMaterial;
		if (m_eyeRender != null) m_eyeRender.enabled = false;
		if (m_mouthRender != null) m_mouthRender.enabled = false;
    }
	
	private void hideTransparentMaterial()
    {
		// Restores only when the eye renderer is missing or already hidden; with a visible eye
		// renderer the material is left unchanged.
		if (m_eyeRender == null || m_eyeRender.enabled == false){
            charMesh.renderer.material = originalMaterial;
			if (m_eyeRender != null) m_eyeRender.enabled = true;
			if (m_mouthRender != null) m_mouthRender.enabled = true;
        }
    }

	float	m_dashSpeed;
	float	m_dashDuration;
	Transform m_dashEffect;
	Transform m_lightEffect;

	
	IEnumerator startDashSpeedUpTest(float duration)
	{
		PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.PassDash, m_dashSpeed, m_dashDuration);
		yield return new WaitForSeconds(duration);
		PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.PassDash, 0.2f);
	}
	IEnumerator startDashSpeedUp(float duration)
	{
		// Not turned back on when this coroutine ends; only SkillDisable sets it true again.
		PlayerController.Ground.collisionCheck = false;
		
		PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.PassDash, m_dashSpeed, m_dashDuration);
		if(m_dashEffect == null)
		{
			m_dashEffect = ShowEffect("E_Skill_04_Ninja_Dash", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1, true);
		}

		// A default of 0 means no heal. If the two lookups return 10 and 2, EnergyRecovered
		// carries 12.
		float hpRecovery = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_PASS_HPGET, 0f);
		if(hpRecovery > 0f)
		{
			float addHpRecovery = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.HP_BONUS_PERCENT, hpRecovery);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, hpRecovery + addHpRecovery, 0);
			PlayerController.Effect.PlayHealFx();
		}

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
		// Value 2 marks the dash start; 1 is sent after the wait.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillType, 2f);

		playSkillDurSound(eSoundEffectCharacter.skill_leonard_ninja_dur, false);

		yield return new WaitForSeconds(duration);
		
		PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.PassDash, 0.2f);
		
		
		// The dash effect is created only once per dash and cleared here, so the next dash can
		// show it again.
		if(m_dashEffect)
		{
			HideEffect(m_dashEffect, 0);
			m_dashEffect = null;
		}

        EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillType, 1f);
    }
	protected override void KeepEffectScale(bool isGiantMode)
	{
		base.KeepEffectScale(isGiantMode);
		if(isGiantMode)
		{
			if(m_dashEffect)
			{
				// In giant mode only the dash effect is halved; the light effect is left to the
				// base class.
				m_dashEffect.localScale = Vector3.one/2.0f;
			}
		}
		else
		{
			if(m_dashEffect)
			{
				m_dashEffect.localScale = Vector3.one;
			}
		}
	}
	public void PassObstacle(MapObjectBase obstacle)
	{
		// 장애물 통과시 속도 가속 
		StopCoroutine("startDashSpeedUp");
		StartCoroutine("startDashSpeedUp",0.3f);
	}


	// 프랑켄슈타인 
	void OnDamageEvent(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if(EventManager.EVENTTYPE.EnergyDamaged == type && m_skillEventType == SkillEventManager.SkillEventType.CharFrankenLeonard)
		{
		}
	}

	/// <summary>
	/// Waits 0.1 seconds, then raises InGameGiant with 5.0; SkillDisable stops it by name.
	/// </summary>
	IEnumerator StartGinatSkillEnable()
	{
        yield return new WaitForSeconds(0.1f);
        EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameGiant, 5.0f);
	}
}
