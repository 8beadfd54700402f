/*
 * Drives the character skill button on the HUD from events. Start registers nine listeners once
 * EventManager has loaded, and OnDestroy removes the same nine. For an active skill the widget
 * follows the CharSkillState value. SkillOff shows the condition icon, gauge and count,
 * ConditionComplete swaps in the skill icon, enables the button and plays ready effects, and
 * SkillEnable fades to the centre gauge while the skill runs. A passive skill shows only the
 * passive group. The fields showHUD, skillEnabled and lastSkillState together decide whether the
 * ready particle plays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IUHUDSkill : MonoBehaviour
{
	/// <summary>
	/// Besides the passive display, this also receives the skill sprite in SetIconAsSKill.
	/// </summary>
	public Image skillPassiveIcon;
	
	[SerializeField]
	private CanvasGroup activeCanvasGroup;

	[SerializeField]
	private CanvasGroup passiveCanvasGroup;
	
	[SerializeField]
	private CanvasGroup activeCenterCanvasGroup;

	/// <summary>
	/// Shows the condition sprite until the condition is complete, then the skill sprite.
	/// </summary>
	[SerializeField]
	private Image skillActiveIcon;

	[SerializeField]
	private Image skillGauge;

	[SerializeField]
	private Image skillTypeTextOff;

	[SerializeField]
	private Image skillTypeTextOn;

	[SerializeField]
	private Image skillTypeTextEffect;

	[SerializeField]
	private Image skillCoverOff;

	[SerializeField]
	private Image skillCoverOn;

	[SerializeField]
	private Image skillCoverEffect;

	[SerializeField]
	private Text skillConditionCountText;

	[SerializeField]
	private GameObject skillConditionEffect;

	[SerializeField]
	private Image skillActiveCenterIcon;

	[SerializeField]
	private Image skillActiveCenterGage;
    
    [SerializeField]
    private CanvasGroup boostBonusImageCanvasGroup;

	/// <summary>
	/// Last CharSkillState received; it is updated only when the runner's skill is ACTIVE and keeps
	/// its default until the first event.
	/// </summary>
	private CharSkillState lastSkillState;

	/// <summary>
	/// Sent as the second parameter of the CharSkillState event raised by OnClickSkill.
	/// </summary>
	private float charType;
	
	/// <summary>
	/// Cached sprites; RunnerChanged clears both so the next SetIcon calls load them for the new
	/// runner.
	/// </summary>
	private Sprite skillSprite;
	
	private Sprite conditionSprite;
	
	bool showHUD = true;

	bool skillEnabled = true;

	private IEnumerator Start()
	{
		while (!GameObjectSingleton<EventManager>.Loaded)
		{
			yield return null;
		}
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillConditionGauge, SkillConditionGauge);
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
		EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillState, UpdateSkillState);
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillButtonPress, SkillButtonPress);
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillButtonEnable, SkillButtonEnable);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossActive, SetActiveForce);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossPassive, SetPassiveForce);
		EventManager.RegisterListener(EventManager.EVENTTYPE.RunnerChanged, RunnerChanged);
		
		EventManager.RegisterListener(EventManager.EVENTTYPE.ShowHUD, ShowHUD);
		
		InitData();
	}

	private void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillConditionGauge, SkillConditionGauge);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CharSkillState, UpdateSkillState);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillButtonPress, SkillButtonPress);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillButtonEnable, SkillButtonEnable);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossActive, SetActiveForce);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossPassive, SetPassiveForce);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.RunnerChanged, RunnerChanged);
		
		EventManager.UnregisterListener(EventManager.EVENTTYPE.ShowHUD, ShowHUD);
	}

	void ShowHUD(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// The first event parameter carries the visibility flag.
		showHUD = pars[0].bval;
		
		// The ready particle plays only when the HUD is shown, the skill is active, the button is
		// enabled and the condition is complete.
		PlayCoditionCompleteEffect(showHUD && InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE && skillEnabled && lastSkillState == CharSkillState.ConditionComplete);
	}
	
	public void OnClickSkill()
	{
		if (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE && lastSkillState == CharSkillState.ConditionComplete && skillEnabled)
		{
			// Raises CharSkillState with state value 1; this component's own UpdateSkillState also
			// receives it.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, new EventParam(1), new EventParam(charType));
		}
	}

	private void InitData()
	{
		// Order matters: the skill sprite goes to all three icons, then SetIconAsCondition
		// overwrites only the active icon, so the centre and passive icons keep the skill sprite.
		SetIconAsSKill();
		SetIconAsCondition();

		if (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE)
		{
			activeCanvasGroup.alpha = 1f;
			activeCanvasGroup.transform.localScale = Vector3.one;
			passiveCanvasGroup.alpha = 0f;
			skillTypeTextOn.canvasRenderer.SetAlpha(0f);
			skillCoverOn.canvasRenderer.SetAlpha(0f);
			skillTypeTextOff.canvasRenderer.SetAlpha(1f);
			skillCoverOff.canvasRenderer.SetAlpha(1f);
			skillTypeTextEffect.GetComponent<CanvasGroup>().alpha = 0f;
			skillCoverEffect.GetComponent<CanvasGroup>().alpha = 0f;
			skillGauge.fillAmount = 0f;
			// The button starts disabled; UpdateSkillState enables it only on ConditionComplete.
			GetComponent<UEButton>().ReactionType = UEReactionType.Punch;
			GetComponent<UEButton>().enabled = false;
			activeCanvasGroup.alpha = 1f;
			skillConditionCountText.text = string.Empty;
		}
		else
		{
			activeCanvasGroup.alpha = 0f;
			passiveCanvasGroup.alpha = 1f;
			GetComponent<UEButton>().ReactionType = UEReactionType.None;
			GetComponent<UEButton>().enabled = false;
		}

		activeCenterCanvasGroup.alpha = 0f;
		PlayCoditionCompleteEffect(false);
	}

	private void SkillConditionGauge(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE)
		{
			// The second parameter is a SkillEventType stored as an int; only types whose name
			// starts with "Char" update this widget.
			SkillEventManager.SkillEventType eventType = (SkillEventManager.SkillEventType)pars[1].ival;
			if (eventType.ToString().StartsWith("Char"))
			{
				// A negative count is replaced by 1 in the event parameter itself before display.
				if (pars[2].fval < 0f)
				{
					pars[2].fval = 1f;
				}
				// The first parameter is the remaining fraction and the gauge shows its
				// complement: 0.25 remaining fills 0.75.
				float fillAmount = 1f - pars[0].fval;
				skillGauge.fillAmount = fillAmount;
				skillActiveCenterGage.fillAmount = fillAmount;
				// Rounded up so a partial count still shows, for example 2.3 displays "3".
				skillConditionCountText.text = Mathf.CeilToInt(pars[2].fval).ToString("n0");
			}
		}
	}

	private void SkillProgressGauge(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE)
		{
			SkillEventManager.SkillEventType eventType = (SkillEventManager.SkillEventType)pars[1].ival;
			if (eventType.ToString().StartsWith("Char"))
			{
				// Same gauge update as SkillConditionGauge, but without touching the count text.
				float fillAmount = 1f - pars[0].fval;
				skillGauge.fillAmount = fillAmount;
				skillActiveCenterGage.fillAmount = fillAmount;
			}
		}
	}

	private void SkillButtonPress(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// An external press goes through the same checks as a tap on the button.
		OnClickSkill();
	}

	private void SkillButtonEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		skillEnabled = pars[0].bval;
		
		// The root CanvasGroup hides the whole widget while the skill is disabled.
		GetComponent<CanvasGroup>().alpha = skillEnabled ? 1.0f : 0.0f;
		
		GetComponent<UEButton>().enabled = skillEnabled;
		GetComponent<UEButton>().interactable = skillEnabled;

		if (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE)
		{
			activeCanvasGroup.alpha = skillEnabled ? 1f : 0f;
			PlayCoditionCompleteEffect(skillEnabled && showHUD && lastSkillState == CharSkillState.ConditionComplete);
		}
		else
		{
			passiveCanvasGroup.alpha = skillEnabled ? 1f : 0f;
		}
	}

	private void UpdateSkillState(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE)
		{
			// Passive skills ignore state changes entirely, so lastSkillState stays at its last
			// active value.
			lastSkillState = (CharSkillState)pars[0].ival;

			// Ready state: skill icon, hidden gauge and count, lit text and cover, pulsing
			// effects, two ready sounds, and the particle only if the button is enabled.
			if (lastSkillState == CharSkillState.ConditionComplete)
			{
				SetIconAsSKill();
				skillGauge.GetComponent<CanvasGroup>().alpha = 0f;
				skillConditionCountText.enabled = false;
				GetComponent<UEButton>().enabled = true;
				skillTypeTextOn.canvasRenderer.SetAlpha(1f);
				skillCoverOn.canvasRenderer.SetAlpha(1f);
				skillTypeTextOff.canvasRenderer.SetAlpha(0f);
				skillCoverOff.canvasRenderer.SetAlpha(0f);
				skillTypeTextEffect.GetComponent<STweenAlpha>().Begin();
				skillCoverEffect.GetComponent<STweenAlpha>().Begin();
				activeCanvasGroup.GetComponent<STweenScale>().Begin();
				skillActiveCenterGage.fillAmount = 1f;
				
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_skill_v_ready));
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_skill_e_ready));
				
				PlayCoditionCompleteEffect(skillEnabled);
				
				boostBonusImageCanvasGroup.alpha = 0f;
			}

			// Running state: the button is disabled, the centre group fades in and the active
			// group fades out, with the ready tweens stopped and the scale restored.
			if (lastSkillState == CharSkillState.SkillEnable)
			{
				GetComponent<UEButton>().enabled = false;
				skillGauge.GetComponent<CanvasGroup>().alpha = 1f;
				skillCoverOn.canvasRenderer.SetAlpha(1f);
				skillTypeTextOff.canvasRenderer.SetAlpha(0f);
				skillCoverOff.canvasRenderer.SetAlpha(0f);
				skillTypeTextEffect.GetComponent<STweenAlpha>().Stop();
				skillCoverEffect.GetComponent<STweenAlpha>().Stop();
				activeCanvasGroup.GetComponent<STweenScale>().Stop();
				skillTypeTextEffect.GetComponent<CanvasGroup>().alpha = 0f;
				skillTypeTextEffect.GetComponent<CanvasGroup>().alpha = 0f;
				activeCanvasGroup.transform.localScale = Vector3.one;
				skillActiveCenterGage.fillAmount = 1f;
				activeCenterCanvasGroup.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
				activeCanvasGroup.GetComponent<STweenAlpha>().Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
				
				PlayCoditionCompleteEffect(false);
				
				boostBonusImageCanvasGroup.alpha = 0f;
			}

			// Back to waiting: restores the initial active look, stops every tween and calls
			// SetActiveForce to reset the group alphas.
			if (lastSkillState == CharSkillState.SkillOff)
			{
                SetIconAsCondition();
				skillGauge.GetComponent<CanvasGroup>().alpha = 0.5f;
				skillConditionCountText.enabled = true;
				GetComponent<UEButton>().enabled = false;
				activeCanvasGroup.transform.localScale = Vector3.one;
				skillTypeTextOn.canvasRenderer.SetAlpha(0f);
				skillCoverOn.canvasRenderer.SetAlpha(0f);
				skillTypeTextOff.canvasRenderer.SetAlpha(1f);
				skillCoverOff.canvasRenderer.SetAlpha(1f);
				skillTypeTextEffect.GetComponent<CanvasGroup>().alpha = 0f;
				skillCoverEffect.GetComponent<CanvasGroup>().alpha = 0f;
				GetComponent<UEButton>().ReactionType = UEReactionType.Punch;
				GetComponent<UEButton>().enabled = false;
				skillTypeTextEffect.GetComponent<STweenAlpha>().Stop();
				skillCoverEffect.GetComponent<STweenAlpha>().Stop();
				activeCanvasGroup.GetComponent<STweenScale>().Stop();
				activeCanvasGroup.GetComponent<STweenAlpha>().Stop();
				activeCenterCanvasGroup.GetComponent<STweenAlpha>().Stop();
				activeCenterCanvasGroup.alpha = 0f;
				// Called directly with no parameters, which SetActiveForce ignores.
				SetActiveForce(EventManager.EVENTTYPE.GameBossActive);
				PlayCoditionCompleteEffect(false);
				
				boostBonusImageCanvasGroup.alpha = 0f;
			}
		}
	}

	/// <summary>
	/// Boss-event response that sets group visibility without checking the runner's skill type.
	/// </summary>
	public void SetPassiveForce(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		activeCanvasGroup.alpha = 0f;
		activeCenterCanvasGroup.alpha = 0f;
		passiveCanvasGroup.alpha = 1f;
	}

	public void SetActiveForce(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		activeCanvasGroup.alpha = 1f;
		activeCenterCanvasGroup.alpha = 0f;
		passiveCanvasGroup.alpha = 0f;
	}

	public void RunnerChanged(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
        // Clearing both caches makes InitData load the sprites for the new runner.
        skillSprite = null;
        conditionSprite = null;
		InitData();
	}

    private void SetIconAsSKill()
    {
        if(skillSprite == null)
        {
            skillSprite = MUCharacterSkillSpriteManager.GetSprite(InGameParameters.Runner.itemId, false);
        }

        skillActiveIcon.sprite = skillSprite;
        skillActiveIcon.SetNativeSize();

        skillActiveCenterIcon.sprite = skillSprite;
        skillActiveCenterIcon.SetNativeSize();

        skillPassiveIcon.sprite = skillSprite;
        skillPassiveIcon.SetNativeSize();
    }

    private void SetIconAsCondition()
    {
        if(conditionSprite == null)
        {
            // Falls back to the None condition sprite when the player, its skill or its dispatch
            // is not available.
            if(GameObjectSingleton<PlayerController>.Instance == null || PlayerController.Skill == null || PlayerController.Skill.Dispatch == null)
            {
                conditionSprite = MUMissionSpriteManager.GetSprite(CharSkillDispatch.SkillConditionType.None);    
            }
            else
            {
                conditionSprite = MUMissionSpriteManager.GetSprite(PlayerController.Skill.Dispatch.ConditionState.conditionType);    
            }
        }
        
        skillActiveIcon.sprite = conditionSprite;
        skillActiveIcon.SetNativeSize();
    }
	
	private void PlayCoditionCompleteEffect(bool play)
	{
		// Acts only when the requested state differs from the current one, so repeated calls do
		// not restart the particle.
		if (play && !skillConditionEffect.activeSelf)
		{
			skillConditionEffect.SetActive(true);	
			skillConditionEffect.GetComponent<ParticleSystem>().Play();    
		}
		else if (!play && skillConditionEffect.activeSelf)
		{
			skillConditionEffect.GetComponent<ParticleSystem>().Stop();
			skillConditionEffect.SetActive(false);
		}
	}
}
