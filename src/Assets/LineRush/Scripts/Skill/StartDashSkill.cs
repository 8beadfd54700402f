/*
 * Runs a timed dash that begins when a ShopStartDash skill event arrives: ReceiveSkillEnable reads
 * the duration from the event, calls SkillEnable and starts the rocket sound. SkillEnable switches
 * the player into the fever-item speed, turns off near combos and fall death, plays the dash,
 * start and smoke effects, and asks the magnet skill to run alongside. SkillDisable undoes each of
 * those changes, stops the sound and smoke, and grants two seconds of invincibility unless the
 * game is over. Initialize must run first, because it looks up the magnet skill and prepares the
 * effects that the later calls use.
 */
using UnityEngine;

public class StartDashSkill : SkillBase {

	[SerializeField]
	AttachEffectInfo m_dashEffectFx;

	SkillBase magnetSkill;

	[SerializeField]
	AttachEffectInfo m_StartDashStartFX;

	[SerializeField]
	AttachEffectInfo m_CrashFX;

	AudioObject rocketSound;

	Transform m_runSmokeEffect;

	protected override void Awake()
	{
		base.Awake();

		skillType = SkillType.StartDashSkill;
		listItemEventType.Add(SkillEventManager.SkillEventType.ShopStartDash);
	}

	public override void Start()
	{
		base.Start();
	}


	public override void Update()
	{
		base.Update();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();


	}


	public override void Initialize()
	{
		base.Initialize();

		// Cached once here; if it is null, SkillEnable skips the magnet event and SkillDisable and
		// CleanUp skip disabling the magnet.
		magnetSkill = PlayerController.FindSkill(SkillType.MagnetSkill);

		if(m_dashEffectFx != null)
		{
			m_dashEffectFx.Initialize();
		}

		if (m_StartDashStartFX != null)
		{
			m_StartDashStartFX.Initialize();
		}

		if (m_CrashFX != null)
		{
			m_CrashFX.Initialize();
		}
	}

	public override void Reset()
	{


	}

	public override void SkillEnable(float time = -1)
	{
		base.SkillEnable(time);

		EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.FeverStart);

		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, false);

		// Any running invincibility is stopped when the dash starts; SkillDisable grants a fresh
		// two-second period afterwards.
		PlayerController.Skill.StopInvincible(true);
		PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.FeverItem, LineRushValues.Data.startDashMoveData.runSpeed, LineRushValues.Data.startDashMoveData.increaseTime);
		PlayerController.NearCombo = false;
		PlayerController.Die.EnableFallDie = false;

		PlayerController.RunCtrl.RunIdle = false;

		// Played with float.MaxValue as its time, so it is ended explicitly by EndPlay in
		// SkillDisable.
		m_dashEffectFx.Play(float.MaxValue, true);

		if (m_dashEffectFx.SpawnedParticle != null)
		{
			// In giant mode the particle is halved, for example a scale of (1,1,1) becomes
			// (0.5,0.5,0.5). KeepEffectScale applies the same rule if the mode changes later.
			var giantSkill = (GiantModeSkill)PlayerController.Skill.FindSkill(SkillType.GiantSkill);

			if (giantSkill.m_skill)
			{
				m_dashEffectFx.SpawnedParticle.localScale = Vector3.one / 2;
			}
			else
			{
				m_dashEffectFx.SpawnedParticle.localScale = Vector3.one;
			}
		}

		// The smoke transform is kept so that SkillDisable can hide it and clear the reference.
		m_runSmokeEffect = ShowEffect("E_Run_Smoke", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));

		if (m_StartDashStartFX != null) {
			m_StartDashStartFX.Play (float.MaxValue, true);
		}

		if(magnetSkill != null)
		{
			// Passes GetMaxTime so that the magnet receives the dash's time through the
			// StartDashMagnet event.
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.StartDashMagnet, GetMaxTime);
		}
	}

	public override void SkillDisable()
	{
		base.SkillDisable();

		EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.Run);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, true);

		// Each line here reverses a change made in SkillEnable, and the speed is cleared with 0.75
		// as the time.
		PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.FeverItem, 0.75f);
		PlayerController.NearCombo = true;
		PlayerController.Die.EnableFallDie = true;
		PlayerController.RunCtrl.RunIdle = true;

		// After game over no invincibility is granted.
		if(InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver)
		{
			PlayerController.Skill.Invincible(2f, true, false, true);
		}

		if (m_dashEffectFx != null) {
			m_dashEffectFx.EndPlay ();
		}

		if (magnetSkill != null)
		{
			magnetSkill.SkillDisable(SkillEventManager.SkillEventType.StartDashMagnet);
		}

		if (rocketSound)
		{
			rocketSound.Stop();
			rocketSound = null;
		}

		if (m_runSmokeEffect)
		{
			HideEffect(m_runSmokeEffect, 0f);
			m_runSmokeEffect = null;
		}
	}

	public override void CleanUp()
	{
		base.CleanUp();

		if (magnetSkill != null)
		{
			magnetSkill.SkillDisable();
		}

		if (m_StartDashStartFX != null) {
			m_StartDashStartFX.Cleanup ();
		}

		if (m_dashEffectFx != null)
			m_dashEffectFx.Cleanup();

		if (m_CrashFX != null) {
			m_CrashFX.Cleanup ();
		}
	}

	override protected void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(type, pars);

		if (type == SkillEventManager.SkillEventType.ShopStartDash)
		{
			// The first event parameter carries the duration, so the event must have at least one
			// parameter.
			var skillTime = pars[0].fval;

			SkillEnable(skillTime);

			// The sound is stored after SkillEnable so that SkillDisable can stop it and drop the
			// reference.
			rocketSound = SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.skill_common_roket));
		}
	}

	public void CrashObstacle(ObstacleBase obstacleBase)
	{
		if (m_CrashFX != null)
		{
			m_CrashFX.Play(float.MaxValue, true);

			SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectSkill.skill_mj_obs_dis));
		}

		// The crash effect and sound play only when the effect is assigned, but the base crash
		// handling runs in either case.
		CrashObstacleBase(obstacleBase);
	}

	override protected void KeepEffectScale(bool isGiantMode)
	{
		base.KeepEffectScale(isGiantMode);

		if(isGiantMode)
		{
			if (m_dashEffectFx != null && m_dashEffectFx.SpawnedParticle != null)
			{
				m_dashEffectFx.SpawnedParticle.localScale = Vector3.one / 2; 
			}
		}
		else
		{
			if (m_dashEffectFx != null && m_dashEffectFx.SpawnedParticle != null)
			{
				m_dashEffectFx.SpawnedParticle.localScale = Vector3.one;
			}
		}
	}
}
