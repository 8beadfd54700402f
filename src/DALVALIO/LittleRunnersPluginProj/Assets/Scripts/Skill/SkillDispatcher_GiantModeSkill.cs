/*
 * Grows the player character while the giant skill runs and shrinks it back afterwards. It does
 * this by putting a helper transform between the rigidbody transform and the character transform
 * and tweening the helper's localScale. ReceiveSkillEnable picks the duration and spawns effects
 * for each event type, then calls SkillEnable. SkillEnable starts the grow tween and halves the
 * dynamic radius of four other skills. SkillDisable reverses both, grants invincibility and hides
 * effects. Update advances whichever tween is unfinished, and when the shrink completes,
 * finishGaintMode detaches the helper again.
 */
using UnityEngine;

public class GiantModeSkill : SkillBase
{
	/// <summary>
	/// Target of the grow tween in SkillEnable: twice the normal size on every axis.
	/// </summary>
	private static readonly Vector3 giantScale = new Vector3( 2f, 2f, 2f );
	private static readonly Vector3 giantBigScale = new Vector3( 6f, 6f, 6f );
	private static readonly Vector3 giantSmallScale = new Vector3( 1.5f, 1.5f, 1.5f );
	/// <summary>
	/// Ordered Small, Normal, Big, which matches the declaration order of GiantType.
	/// </summary>
	private static readonly Vector3[] giantScales = new Vector3[] { GiantModeSkill.giantSmallScale, GiantModeSkill.giantScale, GiantModeSkill.giantBigScale };
	[SerializeField]
	private eSoundEffectSkill m_eCrashSound = eSoundEffectSkill.skill_mj_obs_dis;
	public GiantModeSkill.GiantType giantType;
	[SerializeField]
	private float m_scaleBounceValue = 0.05f;
	/// <summary>
	/// Created once in Initialize. While the skill is active it sits under the rigidbody transform
	/// and parents the character. Otherwise it is parked inactive under this skill's transform at
	/// scale one.
	/// </summary>
	private Transform charScaleTrans;
	private SimpleTweener m_giantBiggerTweener = new SimpleTweener();
	private SkillBase feverRunSkill;
	[SerializeField]
	private AttachEffectInfo m_CrashFX;
	private AudioObject giantAudio;
	private Transform m_frankenLeonardEffectTr;
	private Transform m_ballerinaLeonardEffectTr;
	private Transform m_giantSmokeEffectTr;
	private Transform m_giantSpinEffectTr;
	private TweenLerp<Vector3> m_giantBiggerTweenValue;
	/// <summary>
	/// Set when the grow tween starts and cleared in SkillDisable. Repeated enables during one
	/// giant run therefore neither restart the growth nor halve the other skills' radii again.
	/// </summary>
	private bool giantBiggerRun;
	private SimpleTweener m_giantSmallerTweener = new SimpleTweener();
	private TweenLerp<Vector3> m_giantSmallerTweenValue;
	/// <summary>
	/// Last event type passed to ReceiveSkillEnable.
	/// </summary>
	private SkillEventManager.SkillEventType prev;
	public enum GiantType
	{
		Small,
		Normal,
		Big
	}
	protected override void Awake()
	{
		// ReceiveSkillEnable compares an incoming type's index in this list with m_skillUseIndex,
		// so the order of these additions matters: CharBallerinaLeonard is 0 and TestGiantSkill is
		// 3.
		base.Awake();
		this.skillType = SkillType.GiantSkill;
		this.listItemEventType.Add(SkillEventManager.SkillEventType.CharBallerinaLeonard);
		this.listItemEventType.Add(SkillEventManager.SkillEventType.CharWrestlingLeonard);
		this.listItemEventType.Add(SkillEventManager.SkillEventType.InGameGiant);
		this.listItemEventType.Add(SkillEventManager.SkillEventType.TestGiantSkill);
	}
	public override void Update()
	{
		base.Update();
		// Each unfinished tween advances by one step and writes its current value into the
		// helper's scale. SkillEnable kills a playing shrink before growing, and SkillDisable
		// kills both before restarting the shrink.
		if (!this.m_giantSmallerTweener.Completed)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate, new EventParam[0]);
			this.m_giantSmallerTweener.Update(Time.fixedDeltaTime);
			this.charScaleTrans.localScale = this.m_giantSmallerTweenValue.Value;
		}
		if (!this.m_giantBiggerTweener.Completed)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate, new EventParam[0]);
			this.m_giantBiggerTweener.Update(Time.fixedDeltaTime);
			this.charScaleTrans.localScale = this.m_giantBiggerTweenValue.Value;
		}
	}
	public override void Initialize()
	{
		base.Initialize();
		// Reused across runs. It has no parent until InsertCharScaleTrans is first called.
		if (this.charScaleTrans == null)
		{
			this.charScaleTrans = new GameObject("_charScaleTrans").transform;
		}
		if (this.m_CrashFX != null)
		{
			this.m_CrashFX.Initialize();
		}
	}
	public override void Reset()
	{
		// Resets only the character's own scale; the helper's scale and parent are left as they
		// are.
		PlayerController.CharTransform.localScale = Vector3.one;
	}
	public override void SkillEnable(float time = -1f)
	{
		base.SkillEnable(time);
		// A shrink still playing from an earlier SkillDisable is stopped before the character
		// grows again.
		if (this.m_giantSmallerTweener.Playing)
		{
			this.m_giantSmallerTweener.Kill();
		}
		// Must run before CreateTween below, which reads the helper's current scale as its start
		// value. For example, an enable arriving mid-shrink at scale 1.4 grows from 1.4 to 2, not
		// from 1.
		this.InsertCharScaleTrans();
		if (!this.giantBiggerRun)
		{
			PlayerController.NearCombo = false;
			PlayerController.Skill.StopInvincible(true);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantModeChange, new EventParam[]
			{
				true
			});
			SkillEventManager.SkillEventType skillEventType = this.m_skillEventType;
			// For CharWonderBrown no grow tween starts and no radii change, but
			// GiantModeChange(true) has already been raised.
			if (skillEventType != SkillEventManager.SkillEventType.CharWonderBrown)
			{
				// 0.8f duration with elastic ease-out; readyGaintMode runs on completion.
				this.m_giantBiggerTweener.Reset(0.8f, new EasingObject.EasingPosition(EasingObject.ElasticEasginOut), 0.05f, this.m_scaleBounceValue, new SimpleTweener.EasingComplete(this.readyGaintMode), new object[0]);
				this.m_giantBiggerTweenValue = this.m_giantBiggerTweener.CreateTween(this.charScaleTrans.localScale, GiantModeSkill.giantScale);
				((RadiusObstacleSkill)PlayerController.Skill.FindSkill(SkillType.RadiusObstacleSkill)).ResetDynamicRadius(0.5f);
				((ChangeHelpItemSkill)PlayerController.Skill.FindSkill(SkillType.ChangeBlueBerry)).ResetDynamicRadius(0.5f);
				((DoubleCherrySkill)PlayerController.Skill.FindSkill(SkillType.DoubleCherrySkill)).ResetDynamicRadius(0.5f);
				((MagnetSkill)PlayerController.Skill.FindSkill(SkillType.MagnetSkill)).ResetDynamicRadius(0.5f);
				this.giantBiggerRun = true;
			}
		}
	}
	public void InsertCharScaleTrans()
	{
		// Idempotent: if the helper is already under the rigidbody transform, the hierarchy stays
		// untouched.
		if (this.charScaleTrans.parent == PlayerController.RigidbodyTransform)
		{
			return;
		}
		this.charScaleTrans.gameObject.SetActive(true);
		// The helper is placed at the rigidbody's origin with zero rotation before the character
		// is moved under it. Scaling the helper then scales the character about that origin.
		this.charScaleTrans.parent = PlayerController.RigidbodyTransform;
		this.charScaleTrans.localPosition = Vector3.zero;
		this.charScaleTrans.localEulerAngles = Vector3.zero;
		PlayerController.CharTransform.parent = this.charScaleTrans;
		PlayerController.CharTransform.localPosition = Vector3.zero;
	}
	public void RemoveCharScaleTrans()
	{
		// Checks the character's parent, not the helper's: if the character already hangs directly
		// under the rigidbody transform, there is nothing to undo.
		if (PlayerController.CharTransform.parent == PlayerController.RigidbodyTransform)
		{
			return;
		}
		// The character returns to the helper's current parent, the rigidbody transform, before
		// the helper itself is moved away.
		PlayerController.CharTransform.parent = this.charScaleTrans.parent;
		PlayerController.CharTransform.localPosition = Vector3.zero;
		this.charScaleTrans.parent = base.transform;
		// Resetting to one means the next run's grow tween starts from normal size.
		this.charScaleTrans.localScale = Vector3.one;
		this.charScaleTrans.gameObject.SetActive(false);
	}
	private void readyGaintMode(object[] param = null)
	{
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate, new EventParam[0]);
	}
	public override void SkillDisable()
	{
		base.SkillDisable();
		// Clears the camera offset of (0, 2, 0) that the InGameGiant branch may have applied.
		CameraSelector.LerpFocus(Vector3.zero);
		this.giantBiggerRun = false;
		if (this.m_giantBiggerTweener.Playing)
		{
			this.m_giantBiggerTweener.Kill();
		}
		if (this.m_giantSmallerTweener.Playing)
		{
			this.m_giantSmallerTweener.Kill();
		}
		// The shrink runs from the scale at this moment to one, over 0.6f with back ease-out. A
		// disable at scale 1.7 in mid-grow shrinks from 1.7. finishGaintMode runs at the end and
		// detaches the helper.
		this.m_giantSmallerTweener.Reset(0.6f, SimpleTweener.EasingType.BackEasginOut, new SimpleTweener.EasingComplete(this.finishGaintMode), new object[0]);
		this.m_giantSmallerTweenValue = this.m_giantSmallerTweener.CreateTween(this.charScaleTrans.localScale, Vector3.one);
		((RadiusObstacleSkill)PlayerController.Skill.FindSkill(SkillType.RadiusObstacleSkill)).ResetDynamicRadius(1f);
		((ChangeHelpItemSkill)PlayerController.Skill.FindSkill(SkillType.ChangeBlueBerry)).ResetDynamicRadius(1f);
		((DoubleCherrySkill)PlayerController.Skill.FindSkill(SkillType.DoubleCherrySkill)).ResetDynamicRadius(1f);
		((MagnetSkill)PlayerController.Skill.FindSkill(SkillType.MagnetSkill)).ResetDynamicRadius(1f);
		PlayerController.Input.LockLeftRightSwipe = false;
		// Two units of invincibility after giant mode, except when the game is already over.
		if (InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver)
		{
			PlayerController.Skill.Invincible(2f, true, false, true);
		}
		PlayerController.NearCombo = true;
		EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, new EventParam[]
		{
			false
		});
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantModeChange, new EventParam[]
		{
			false
		});
		// Each effect is hidden and its reference nulled, so the null checks in ReceiveSkillEnable
		// spawn fresh ones on the next run.
		if (this.giantAudio)
		{
			this.giantAudio.Stop();
			this.giantAudio = null;
		}
		if (this.m_ballerinaLeonardEffectTr)
		{
			base.HideEffect(this.m_ballerinaLeonardEffectTr, 0f);
			this.m_ballerinaLeonardEffectTr = null;
		}
		if (this.m_frankenLeonardEffectTr)
		{
			base.HideEffect(this.m_frankenLeonardEffectTr, 0f);
			this.m_frankenLeonardEffectTr = null;
		}
		if (this.m_giantSmokeEffectTr)
		{
			base.HideEffect(this.m_giantSmokeEffectTr, 0f);
			this.m_giantSmokeEffectTr = null;
		}
		if (this.m_giantSpinEffectTr)
		{
			base.HideEffect(this.m_giantSpinEffectTr, 0f);
			this.m_giantSpinEffectTr = null;
		}
	}
	/// <summary>
	/// Runs when the shrink tween completes and directly from CleanUp.
	/// </summary>
	private void finishGaintMode(object[] param = null)
	{
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate, new EventParam[0]);
		this.RemoveCharScaleTrans();
	}
	public override void CleanUp()
	{
		base.CleanUp();
		if (this.m_CrashFX != null)
		{
			this.m_CrashFX.Cleanup();
		}
		// Detaches the helper immediately, without waiting for a shrink tween.
		this.finishGaintMode(null);
	}
	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		this.prev = type;
		base.ReceiveSkillEnable(type, pars);
		// Example: TestGiantSkill has index 3, so it triggers CheckOverwrittenSkill whenever
		// m_skillUseIndex is below 3. The first parameter is passed on as the duration.
		if (this.listItemEventType.IndexOf(type) > this.m_skillUseIndex)
		{
			this.CheckOverwrittenSkill(type, SkillEventManager.SkillEventType.InGameGiant, pars[0].fval);
		}
		// Character events use the raw first parameter as the duration. InGameGiant and
		// TestGiantSkill first pass it through AddBonusTime.
		float num = -1f;
		switch (type)
		{
		case SkillEventManager.SkillEventType.CharBallerinaLeonard:
			num = pars[0].fval;
			this.SkillEnable(num);
			// Only spawned when missing, so repeated events do not stack effects.
			if (this.m_ballerinaLeonardEffectTr == null)
			{
				this.m_ballerinaLeonardEffectTr = base.ShowEffect("E_Skill_04_Spin", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
			}
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, new EventParam[]
			{
				true
			});
			break;
		case SkillEventManager.SkillEventType.CharFrankenLeonard:
			num = pars[0].fval;
			this.SkillEnable(num);
			if (this.m_frankenLeonardEffectTr == null)
			{
				this.m_frankenLeonardEffectTr = base.ShowEffect("E_Skill_04_Franken_01", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
			}
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, new EventParam[]
			{
				true
			});
			break;
		case SkillEventManager.SkillEventType.CharWrestlingLeonard:
			num = pars[0].fval;
			this.SkillEnable(num);
			if (this.m_giantSmokeEffectTr == null)
			{
				this.m_giantSmokeEffectTr = base.ShowEffect("E_BigRun_Smoke", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
				if (this.m_giantSmokeEffectTr != null)
				{
					// Smoke is shown at half its prefab scale.
					this.m_giantSmokeEffectTr.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				}
			}
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, new EventParam[]
			{
				true
			});
			break;
		case SkillEventManager.SkillEventType.InGameGiant:
			num = pars[0].fval;
			num = base.AddBonusTime(num);
			this.SkillEnable(num);
			// For InGameGiant, smoke also requires CheckShowGiantEffect to return true.
			if (this.m_giantSmokeEffectTr == null && this.CheckShowGiantEffect())
			{
				this.m_giantSmokeEffectTr = base.ShowEffect("E_BigRun_Smoke", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
				if (this.m_giantSmokeEffectTr != null)
				{
					this.m_giantSmokeEffectTr.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				}
			}
			// For two runner characters, the camera focus is lifted by 2 on y while the fever
			// skill runs with that character's own event type. SkillDisable resets it.
			switch ((LRCharacterIDs)InGameParameters.Runner.itemId)
			{
			case LRCharacterIDs.CONY_XZ:
				if (PlayerController.Skill.FindSkill(SkillType.FeverModeSkill).IsSkillRunning && PlayerController.Skill.FindSkill(SkillType.FeverModeSkill).SkillEventType == SkillEventManager.SkillEventType.CharXZCony)
				{
					CameraSelector.LerpFocus(new Vector3(0f, 2f, 0f));
				}
				break;
			case LRCharacterIDs.JESSICA_WITCH:
				if (PlayerController.Skill.FindSkill(SkillType.FeverModeSkill).IsSkillRunning && PlayerController.Skill.FindSkill(SkillType.FeverModeSkill).SkillEventType == SkillEventManager.SkillEventType.CharWitchJessica)
				{
					CameraSelector.LerpFocus(new Vector3(0f, 2f, 0f));
				}
				break;
			}
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, new EventParam[]
			{
				true
			});
			break;
		case SkillEventManager.SkillEventType.TestGiantSkill:
			num = pars[0].fval;
			num = base.AddBonusTime(num);
			this.SkillEnable(num);
			break;
		}
	}
	protected override void OnSkillEnable(SkillEventManager.SkillEventType skillEventType)
	{
		base.OnSkillEnable(this.SkillEventType);
		// Paired with OnSkillDisable. While m_skill is set, the smoke is hidden when
		// CheckShowGiantEffect returns false, and recreated on disable if the current event is
		// InGameGiant and no smoke exists.
		if (this.m_skill && !this.CheckShowGiantEffect() && this.m_giantSmokeEffectTr != null)
		{
			base.HideEffect(this.m_giantSmokeEffectTr, 0f);
			this.m_giantSmokeEffectTr = null;
		}
	}
	protected override void OnSkillDisable(SkillEventManager.SkillEventType skillEventType)
	{
		base.OnSkillDisable(this.SkillEventType);
		if (this.m_skill && this.m_skillEventType == SkillEventManager.SkillEventType.InGameGiant && this.m_giantSmokeEffectTr == null)
		{
			this.m_giantSmokeEffectTr = base.ShowEffect("E_BigRun_Smoke", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
			if (this.m_giantSmokeEffectTr != null)
			{
				this.m_giantSmokeEffectTr.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			}
		}
	}
	private bool CheckShowGiantEffect()
	{
		// Returns false only when a skill is active and the dispatched character skill type is one
		// of the nine listed; in every other case it returns true.
		if (PlayerController.Skill.IsSkill)
		{
			switch (PlayerController.Skill.Dispatch.CharSkillType)
			{
			case SkillEventManager.SkillEventType.CharRedCatJessica:
			case SkillEventManager.SkillEventType.CharWitchJessica:
			case SkillEventManager.SkillEventType.CharArabianJessica:
			case SkillEventManager.SkillEventType.CharVacanceJessica:
			case SkillEventManager.SkillEventType.CharWonderBrown:
			case SkillEventManager.SkillEventType.CharDraculaBrown:
			case SkillEventManager.SkillEventType.CharRainCoatCony:
			case SkillEventManager.SkillEventType.CharXZCony:
			case SkillEventManager.SkillEventType.CharBoardLeonard:
				return false;
			}
		}
		return true;
	}
	public void CrashGiant(ObstacleBase obstacleBase)
	{
		// The obstacle is resolved again from its game object before any reward is given or the
		// crash is applied.
		obstacleBase = RadiusObstacleSkill.GetObstacle(obstacleBase.gameObject);
		switch (this.m_skillEventType)
		{
		case SkillEventManager.SkillEventType.CharBallerinaLeonard:
			// Ballerina crashes add 1000 score and show a short front effect.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, new EventParam[]
			{
				1000f,
				true,
				false
			});
			base.ShowEffect("E_Invincible_04", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.5f, false);
			break;
		case SkillEventManager.SkillEventType.CharFrankenLeonard:
			// Franken crashes raise EnergyRecovered and AddScore events, the latter with a green
			// colour parameter, and show no effect.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, new EventParam[]
			{
				2f,
				2
			});
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, new EventParam[]
			{
				2f,
				false,
				true,
				new EventParam(Color.green)
			});
			break;
		case SkillEventManager.SkillEventType.CharWrestlingLeonard:
			base.ShowEffect("E_Invincible_02", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.5f, false);
			break;
		default:
			base.ShowEffect("E_Invincible_05", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.5f, false);
			break;
		}
		// The crash sound and the obstacle crash happen for every event type.
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(this.m_eCrashSound));
		base.CrashObstacleBase(obstacleBase, null);
	}
}
