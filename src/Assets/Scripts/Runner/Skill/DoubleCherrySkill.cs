/*
 * Doubles cherries the player runs into while the skill is active: Initialize builds a trigger box
 * under the player's D_Magnet FX node, SkillEnable turns it on and SkillDisable turns it off, and
 * each Cherry-state coin entering it is changed with the current change effect name.
 * ReceiveSkillEnable picks the event by its position in listItemEventType and sets the effect name
 * and duration. For Jessica it also adds a flower effect that SkillDisable removes.
 * ResetDynamicRadius rescales the box with zScale once Initialize has set its default size, and
 * enabling and disabling raise DpRateChange with true and false.
 */
using UnityEngine;
using JsonFx.Json;

public class DoubleCherrySkill : SkillBase
{
    private Transform m_doubleCherryParentTr;

	/// <summary>
	/// Default trigger box size, copied into radiusDef the first time Initialize runs.
	/// </summary>
	private Vector3 m_checkerSize = new Vector3(15f, 15f, 15f);
    private GameObject m_doubleCherryChecker;
    /// <summary>
    /// Effect passed to each coin this skill converts; ReceiveSkillEnable and SetChangeEffect
    /// overwrite it.
    /// </summary>
    private string m_changeEffectName = "E_Cherry_Change";

    private BoxCollider m_colliderChecker;
    [SerializeField]
    private float m_colliderZposGap = -0.5f;
    private Transform m_skillEffectDur;


    protected override void Awake()
    {
        base.Awake();

        skillType = SkillType.DoubleCherrySkill;

        // List order matters: ReceiveSkillEnable compares each event's position in this list
        // against m_skillUseIndex, and a later entry does not replace one already in use.
        listItemEventType.Add(SkillEventManager.SkillEventType.CharPharaohBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharActressChoco);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharPrincessCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharBoardLeonard);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharAlpsJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.InGameDoubleCherry);
    }

    public override void Initialize()
    {
        base.Initialize();

        m_doubleCherryParentTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Magnet);

        System.Type type = typeof(DoubleCherrySkill);
        m_doubleCherryChecker = new GameObject(type.Name);
        // The box sits on the Player layer under the FX node, one unit below it, so it moves with
        // the player.
        m_doubleCherryChecker.layer = LayerMask.NameToLayer("Player");
        m_doubleCherryChecker.transform.parent = m_doubleCherryParentTr;
        m_doubleCherryChecker.transform.localPosition = new Vector3(0, -1, 0);
        m_doubleCherryChecker.transform.localRotation = Quaternion.Euler(Vector3.zero);

        m_colliderChecker = m_doubleCherryChecker.AddComponent<BoxCollider>();
        m_colliderChecker.isTrigger = true;
        // radiusClose latches the default size, so a repeated Initialize keeps the current
        // radiusDef instead of resetting it.
        if (!radiusClose)
        {
            radiusDef = m_checkerSize;
            radiusClose = true;
        }
        // With the default 15-unit box, zScale 1 and a gap of -0.5, the center z is (15 + 5) * 1 /
        // 2 - 0.5 = 9.5, placing the box ahead of the node; the size set here is not scaled by
        // zScale.
        m_colliderChecker.center = new Vector3(0, 0, (radiusDef.z + 5f) * zScale / 2 + m_colliderZposGap);
        m_colliderChecker.size = radiusDef;
        // Off until SkillEnable, so coins are only converted while the skill runs.
        m_colliderChecker.enabled = false;

        ColliderEvent colliderEvent = m_doubleCherryChecker.AddComponent<ColliderEvent>();
        colliderEvent.AddColliderEvent(onDoubleCherryColliderEvent);
    }

    public override void Reset()
    {

    }

    private bool radiusClose = false;
    private Vector3 radiusDef = Vector3.zero;
    public float zScale = 1f;
    /// <summary>
    /// Rescales the box from radiusDef: with zScale 2 the size becomes 30 on each axis and the
    /// center z is 15 * 2 / 2 - 0.5 = 14.5.
    /// </summary>
    private void SetRadiusForce()
    {
        m_colliderChecker.center = new Vector3(0, 0, (radiusDef.z * zScale / 2 + m_colliderZposGap));
        m_colliderChecker.size = radiusDef * zScale;
    }

    public void ResetDynamicRadius(float ZScale)
    {
        zScale = ZScale;

        // Before Initialize has set radiusDef the value is only stored, and Initialize then uses
        // it for the center.
        if (radiusClose)
            SetRadiusForce();
    }

    public override void CleanUp()
    {
        base.CleanUp();
    }

    public override void SkillEnable(float time = -1.0f)
    {
        base.SkillEnable(time);

        if (m_colliderChecker)
        {
            m_colliderChecker.enabled = true;
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
    }

    public override void SkillDisable()
    {
        base.SkillDisable();

        if (m_colliderChecker)
        {
            m_colliderChecker.enabled = false;
        }

        // Cleared after hiding so the next Jessica event creates a fresh flower effect.
        if (m_skillEffectDur)
        {
            HideEffect(m_skillEffectDur);
            m_skillEffectDur = null;
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(type, pars);

        // Example: with Jessica (index 4) in use, an InGameDoubleCherry event (index 5) is handed
        // to CheckOverwrittenSkill with its duration and then dropped by the return below. pars[0]
        // must exist for every event.
        if (listItemEventType.IndexOf(type) > m_skillUseIndex)
        {
            CheckOverwrittenSkill(type, SkillEventManager.SkillEventType.InGameDoubleCherry, pars[0].fval);
        }

        int index = listItemEventType.IndexOf(type);
        if (m_skillUseIndex != -1 && index > m_skillUseIndex)
        {
            return;
        }

        float time = pars[0].fval;
        bool caseCheck = true;

		switch (type)
		{
		    // Only this item event gets AddBonusTime; the other character events in the list,
		    // apart from Jessica, fall to default and enable nothing here.
		    case SkillEventManager.SkillEventType.InGameDoubleCherry:
		        time = pars[0].fval;
                time = AddBonusTime(time);

                m_changeEffectName = "E_Cherry_Change";
                SkillEnable(time);
		        break;
            case SkillEventManager.SkillEventType.CharAlpsJessica:
                time = pars[0].fval;

                m_changeEffectName = "E_Skill_01_Change";
                SkillEnable(time);

                // Created once per activation; a repeated Jessica event while it exists keeps the
                // same effect.
                if (m_skillEffectDur == null)
                {
                    m_skillEffectDur = ShowEffect("E_Skill_03_Flower_Wave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                }

                playSkillDurSound(eSoundEffectCharacter.skill_jessica_alps_dur, false);
                break;
            default:
		        caseCheck = false;
		        break;
		}

        // The chained magnet gets the same duration as this skill, and only for the two handled
        // cases.
        if (caseCheck && TierSkillManager.CheckTierSkillEnableAndRunnable(LRTierSkillCategory.MUFFIN_MAGNETIC))
            EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameMagnet, time);
    }

    #region Keep Scale
    protected override void KeepEffectScale(bool isGiantMode)
    {
        base.KeepEffectScale(isGiantMode);

        if (isGiantMode)
        {
            if (m_skillEffectDur)
            {
                // Half size in giant mode, full size otherwise.
                m_skillEffectDur.localScale = Vector3.one / 2;
            }
        }
        else
        {
            if (m_skillEffectDur)
            {
                m_skillEffectDur.localScale = Vector3.one;
            }
        }
    }
    #endregion

    public void SetChangeEffect(string effectName)
    {
        m_changeEffectName = effectName;
    }

    private void OnDoubleCoinEnable(Transform spawnObjectTr)
    {
        if (spawnObjectTr)
        {
            Coin coin = spawnObjectTr.GetComponent<Coin>();
            if (coin)
            {
                coin.EnableDoubleCoin(true);
            }
        }
    }

    private void onDoubleCherryColliderEvent(ColliderEventData data)
    {
        switch (data.eventType)
        {
		    case ColliderEventType.TriggerEnter:
		        // Only coins still in the Cherry state are changed, so coins already converted or
		        // in other states are ignored on later enters.
		        if (data.collider.CompareTag("Coin"))
		        {
		            Coin coin = data.collider.gameObject.GetComponent<Coin>();
		            if (coin.coinState == Coin.CoinState.Cherry)
		            {
		                coin.ChangeDoubleCherry(m_changeEffectName);
		            }
		        }
		        break;
		}
    }
}
