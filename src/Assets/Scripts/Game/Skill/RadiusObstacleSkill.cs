/*
 * Builds a trigger box in front of the player and uses it to destroy obstacles for a family of
 * character skills. Awake lists the skill events this component answers, and Reset creates the
 * trigger object and routes its collider callbacks into onRadiusObstacleCheck, so Reset must run
 * before anything touches colliderRadiusCheck. ReceiveSkillEnable then picks one of three shapes
 * for each event: a fixed-length box (startStaticRadius or SetRadius), a box that grows over time
 * (the dynamic starters feeding checkDynamicRadius), or the staged bomb sequence. Each obstacle
 * entering the box is crashed, gets an effect and a sound, and may grant a reward. SkillDisable
 * hides every held effect and stops the skill sounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RadiusObstacleSkill : SkillBase
{

	const bool DraculaStair = true;

	/// <summary>
	/// Box lengths along z for the static variants. startStaticRadius subtracts m_colliderZposGap
	/// from them, so with the default gap of -0.5 a length of 6 becomes a 6.5 box.
	/// </summary>
	public const float WonderStaticRadiusSizeZ = 6;
	const float DraculaStaticRadiusSizeZ = 6;
	const float ConyFireManStaticRadiusSizeZ = 12;
	const float LeonardCeoStaticRadiusSizeZ = 25;
	const float JessicaFlamencoStaticRadiusSizeZ = 20;

	/// <summary>
	/// Child of the player's front FX node that carries the trigger collider; Reset destroys it and
	/// builds a new one on every call.
	/// </summary>
	GameObject radiusCheckObj;
	[SerializeField]
	public BoxCollider colliderRadiusCheck;
	/// <summary>
	/// Set once SetRadius has run. ResetDynamicRadius rescales the box only after this is set,
	/// because radiusDef holds no size before then.
	/// </summary>
	bool radiusClose = false;
	/// <summary>
	/// Effect instances kept so SkillDisable can hide them and KeepEffectScale can resize them.
	/// Each is set back to null after hiding, so the null checks in ReceiveSkillEnable create a
	/// fresh one on the next activation.
	/// </summary>
	Transform m_radiusSkillEffect;
	Transform m_radiusSkillEffectSizeFree;
	Transform m_footholdEffect;
	Transform m_footholdEffectSizeFree;
	Transform m_waterStreamEffect;
	Transform m_waterEndEffect;
	Transform m_bombEffect_1;
	Transform m_bombEffect_2;
	Transform m_bombEffect_3;

	[SerializeField]
	Vector3 radiusOneLineSize = new Vector3(1,10,5 );
	[SerializeField]
    Vector3 radiusAllLineSize = new Vector3(8,10,5);

    /// <summary>
    /// Awake copies these into the z of the sheriff and fighter sizes, so any z set on those
    /// serialized sizes is replaced at startup.
    /// </summary>
    float radiusSheriffDistance = 25f;
    float radiusFighterDistance = 40f;

	[SerializeField]
	Vector3 radiusSheriffSize = new Vector3(1,10,25 );
	[SerializeField]
    Vector3 radiusFighterSize = new Vector3(8,10,40);
    Vector3 radiusBatGirlSize = new Vector3(8,10,40);

    private AudioObject m_gunSound;
    private AudioObject draculaSound;

    /// <summary>
    /// Effect played where an obstacle is destroyed in the default, fighter and fireman branches of
    /// onRadiusObstacleCheck; every skill start that sets a shape also replaces it.
    /// </summary>
    string obstacleEffectName = "E_Skill_OB_Explosion";

	[SerializeField]
	float m_colliderZposGap = -0.5f;

    /// <summary>
    /// Multiplier set through ResetDynamicRadius. SetRadius and SetRadiusForce apply it to the
    /// whole box; checkDynamicRadius uses it only through the target length it reads from the
    /// collider.
    /// </summary>
    float zScale = 1;

    /// <summary>
    /// Registers the events handled here. ReceiveSkillEnable has a case for each of them except
    /// InGameDestroy, which is checked only when checkDynamicRadius finishes.
    /// </summary>
    protected override void Awake()
    {

        base.Awake();
        skillType = SkillType.RadiusObstacleSkill;

        listItemEventType.Add(SkillEventManager.SkillEventType.CharSheriffJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharFighterLeonard);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharMozartBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharDevilCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharWonderBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharDraculaBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharFiremanCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharCeoLeonard);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharFlamencoJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharConymanniaBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharBatgirlCony);

        listItemEventType.Add(SkillEventManager.SkillEventType.InGameDestroy);

        listItemEventType.Add(SkillEventManager.SkillEventType.TestDestroySkill);
        listItemEventType.Add(SkillEventManager.SkillEventType.TestDestroySkill2);

        // Replaces the serialized z with the distance fields, giving 1x10x25 for the sheriff and
        // 8x10x40 for the fighter.
        radiusSheriffSize.z = radiusSheriffDistance;
        radiusFighterSize.z = radiusFighterDistance;
        
    }
	
	/// <summary>
	/// Rebuilds the trigger through Reset, then restores the default obstacle effect name.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		Reset();

		obstacleEffectName = "E_Skill_OB_Explosion";
	}

	/// <summary>
	/// Builds a new trigger object under the player's D_Front FX node, destroying the previous one
	/// first so repeated calls do not stack triggers. The one-line sizes are reduced by
	/// m_colliderZposGap on each call, so with -0.5 they grow by 0.5 per Reset: 5 becomes 5.5, then
	/// 6.
	/// </summary>
	public override void Reset ()
	{
		Transform parent = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front);

		Type type = typeof(RadiusObstacleSkill);

        UnityEngine.Object.Destroy(radiusCheckObj);
		radiusCheckObj = new GameObject(type.Name);
		// The trigger sits on the Player layer, so which colliders it reports depends on that
		// layer's collision settings.
		radiusCheckObj.layer = LayerMask.NameToLayer("Player");
		radiusCheckObj.transform.parent = parent;
		radiusCheckObj.transform.localPosition = Vector3.zero;
		radiusCheckObj.transform.localRotation = Quaternion.Euler(Vector3.zero);

        radiusOneLineSize.z -= m_colliderZposGap;
        radiusAllLineSize.z -= m_colliderZposGap;
        colliderRadiusCheck = radiusCheckObj.AddComponent<BoxCollider>();
        colliderRadiusCheck.isTrigger = true;
        // A center at half the length puts the back face of the box at the node and extends the
        // box forward. The collider starts disabled until a skill turns it on.
        colliderRadiusCheck.center = new Vector3(0, 0, radiusOneLineSize.z /2);
        colliderRadiusCheck.size = radiusOneLineSize;
        colliderRadiusCheck.enabled = false;
        
        // ColliderEvent passes this object's trigger callbacks to onRadiusObstacleCheck.
        ColliderEvent triggerEvent = radiusCheckObj.AddComponent<ColliderEvent>();
        triggerEvent.AddColliderEvent(onRadiusObstacleCheck);
	}

    public override void CleanUp()
    {
        base.CleanUp();
    }
	/// <summary>
	/// Only a timed call turns the trigger on. The default -1, used by the dynamic starters and
	/// StartBombSkillOn, leaves the trigger to the caller or to checkDynamicRadius.
	/// </summary>
	public override void SkillEnable(float time = -1)
	{
		base.SkillEnable(time);

		if(time != -1)
		{
			colliderRadiusCheck.enabled = true;
		}
	}

	/// <summary>
	/// Per-skill teardown reads SkillEventType before the shared shutdown runs. Wonder releases the
	/// five animation locks it set when it started and grants 2 seconds of invincibility.
	/// Conymannia plays its end effect.
	/// </summary>
	public override void SkillDisable()
	{
		switch(SkillEventType)
		{
		case SkillEventManager.SkillEventType.CharWonderBrown:
			PlayerController.Ani.SetLock(PlayerAnimController.EventList.CrashLane, false);
			PlayerController.Ani.SetLock(PlayerAnimController.EventList.Slide, false);
			PlayerController.Ani.SetLock(PlayerAnimController.EventList.ChangeLane, false);
			PlayerController.Ani.SetLock(PlayerAnimController.EventList.Jump, false);
			PlayerController.Ani.SetLock(PlayerAnimController.EventList.Landing, false);
			PlayerController.Skill.Invincible(2f, true, false, true);
			break;
		case SkillEventManager.SkillEventType.CharConymanniaBrown:
			ShowEffect("E_Skill_01_Mania_End", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 0.8f, false);
			break;
		}

		base.SkillDisable();
		// Turns the trigger off, then hides each held effect and clears its reference.
		colliderRadiusCheck.enabled = false;

		if(m_radiusSkillEffect)
		{
			HideEffect(m_radiusSkillEffect);
			m_radiusSkillEffect = null;
		}

		if(m_footholdEffect)
		{
			HideEffect(m_footholdEffect);
			m_footholdEffect = null;
		}

		if(m_footholdEffectSizeFree)
		{
			HideEffect(m_footholdEffectSizeFree);
			m_footholdEffectSizeFree = null;
		}

		if(m_waterStreamEffect)
		{
			HideEffect(m_waterStreamEffect);
			m_waterStreamEffect = null;
		}

		if(m_waterEndEffect)
		{
			HideEffect(m_waterEndEffect);
			m_waterEndEffect = null;
		}

		if(m_radiusSkillEffectSizeFree)
		{
			HideEffect(m_radiusSkillEffectSizeFree);
			m_radiusSkillEffectSizeFree = null;
		}

		if(m_bombEffect_1)
		{
			HideEffect(m_bombEffect_1);
			m_bombEffect_1 = null;
		}

		if(m_bombEffect_2)
		{
			HideEffect(m_bombEffect_2);
			m_bombEffect_2 = null;
		}

		if(m_bombEffect_3)
		{
			HideEffect(m_bombEffect_3);
			m_bombEffect_3 = null;
		}

        if (m_gunSound)
        {
            m_gunSound.Stop();
            m_gunSound = null;
        }

		// The Dracula start lowered the background music to 0.1; stopping its sound sets the
		// volume to the fixed level below.
		if (draculaSound)
		{
			draculaSound.Stop();
			draculaSound = null;
			if(GameObjectSingleton<SoundManager>.Instance.CurrentBGM!=null)
				GameObjectSingleton<SoundManager>.Instance.CurrentBGM.volume = 0.52955f;
		}
	}
    /// <summary>
    /// The timed branches share one pattern. The duration is pars[0].fval plus the ITEM_TIME and
    /// ITEM_SKILL_TIME tier bonuses, for example 5 + 1 + 0.5 = 6.5 seconds, and SkillEnable with
    /// that time turns the trigger on. These branches read pars[0], so the event must carry at
    /// least one parameter. Effects guarded by a null check are created only once while the skill
    /// stays active.
    /// </summary>
    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(skillEventType, pars);

        float skillTime = 0;

        switch (skillEventType)
        {

            case SkillEventManager.SkillEventType.CharSheriffJessica:

						obstacleEffectName = "E_Skill_OB_Explosion";

						// The sheriff sets its size directly through SetRadius, without the gap
						// compensation that startStaticRadius adds, giving a 1x10x25 box centered
						// at 12 with the default gap.
						SetRadius(radiusSheriffSize);
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);
                        SkillEnable(skillTime);
						
						if(m_radiusSkillEffect == null)
						{
							m_radiusSkillEffect = ShowEffect("E_Skill_03_Sheriff_Shot", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
						}
						
						if(m_gunSound==null)
						{
							m_gunSound = (GameObjectSingleton<SoundManager>.Instance).Play(ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.skill_jesica_sheriff_gun));
						}
					break;
					
            case SkillEventManager.SkillEventType.CharFighterLeonard:

						// startSkillDelay yields once before it creates the kick effect and sets
						// tp. From then on, each frame of checkDynamicRadius keeps the growing box
						// at least as long as the tween's current z.
						StartCoroutine("startSkillDelay", "E_Skill_04_Kick");
						
                        startDynamicRadius("E_Skill_OB_Explosion", 0.75f, radiusFighterSize);
                        
                    break;

            case SkillEventManager.SkillEventType.CharMozartBrown:

						// Builds a 10.5-long box. With zScale 1 it spans from -0.5 to 10 in front
						// of the node.
						startStaticRadius(10, "E_Invincible_08");
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);

                        SkillEnable(skillTime);
						
						if(m_radiusSkillEffect == null)
						{
							m_radiusSkillEffect = ShowEffect("E_Skill_01_Music_Wave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
						}

						if(m_footholdEffect == null)
						{
							m_footholdEffect = ShowEffect("E_Skill_Discus", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
						}

						playSkillDurSound (eSoundEffectCharacter.skill_brown_mozart_dur);

						break;

            case SkillEventManager.SkillEventType.CharWonderBrown:
						
						startStaticRadius(WonderStaticRadiusSizeZ, "E_Invincible_02");
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);

						// Locks these five animation events for the whole skill; SkillDisable
						// releases the same five.
						PlayerController.Ani.SetLock(PlayerAnimController.EventList.CrashLane, true);
						PlayerController.Ani.SetLock(PlayerAnimController.EventList.Slide, true);
						PlayerController.Ani.SetLock(PlayerAnimController.EventList.ChangeLane, true);
						PlayerController.Ani.SetLock(PlayerAnimController.EventList.Jump, true);
						PlayerController.Ani.SetLock(PlayerAnimController.EventList.Landing, true);
						
                        SkillEnable(skillTime);
						
						if(m_radiusSkillEffectSizeFree == null)
						{
							m_radiusSkillEffectSizeFree = ShowEffect("E_Skill_01_Wonder_Spin", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
						}
						
						playSkillDurSound (eSoundEffectCharacter.skill_brown_wonder, false);

						break;

            case SkillEventManager.SkillEventType.CharDevilCony:

						// Starts with a zero-length box and no timed SkillEnable. CheckBombSkill
						// then lengthens the box in steps as each bomb goes off.
						startStaticRadius(0, "E_Skill_02_Devil_Fire_01");
						StartCoroutine("CheckBombSkill", 0.2f);
						break;

            case SkillEventManager.SkillEventType.CharDraculaBrown:

						startStaticRadius(DraculaStaticRadiusSizeZ, "E_Skill_01_Dracula_02");
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);


						if (draculaSound == null) {
							draculaSound = (GameObjectSingleton<SoundManager>.Instance).Play (ContainerDataSoundString.GetSoundString (eSoundEffectCharacter.skill_brown_dracula_act));
						}
						// Lowers the background music while the Dracula skill runs; SkillDisable
						// restores it when it stops the Dracula sound.
						if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM != null) {
							GameObjectSingleton<SoundManager>.Instance.CurrentBGM.volume = 0.1f;
						}

                        SkillEnable(skillTime);

                        break;

			case SkillEventManager.SkillEventType.CharFiremanCony:

						startStaticRadius(ConyFireManStaticRadiusSizeZ, "E_Skill_Water_Explosion");
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);
						
						SkillEnable(skillTime);

						if(m_waterStreamEffect == null)
						{
							// The water stream attaches to the Prop_200013 node and its end effect
							// to D_Bottom; KeepEffectScale resizes both.
							m_waterStreamEffect = ShowEffect("E_Skill_02_Water_Shot_01", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.Prop_200013));
						}

						if(m_waterEndEffect == null)
						{
							m_waterEndEffect = ShowEffect("E_Skill_02_Water_Shot_02", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
						}
						

						break;

            case SkillEventManager.SkillEventType.CharCeoLeonard:
						
						startStaticRadius(LeonardCeoStaticRadiusSizeZ, "E_Skill_Dots_Explosion");
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);
						
						SkillEnable(skillTime);

						if(m_radiusSkillEffect == null)
						{
							m_radiusSkillEffect = ShowEffect("E_Skill_04_Melon_Vim", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
						}
						if(m_footholdEffectSizeFree == null)
						{
							m_footholdEffectSizeFree = ShowEffect("E_Skill_04_Melon_Run", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
						}

						break;

            case SkillEventManager.SkillEventType.CharFlamencoJessica:

						startStaticRadius(JessicaFlamencoStaticRadiusSizeZ, "E_Skill_Flower_Explosion");
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);
						
						SkillEnable(skillTime);

						if(m_footholdEffect == null)
						{
							m_footholdEffect = ShowEffect("E_Skill_03_RedFlower", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
						}

						break;

            // Sets no size, so the trigger turns on with whatever size the collider last held.
            case SkillEventManager.SkillEventType.CharConymanniaBrown:
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);

                        SkillEnable(skillTime);
                        break;

									case SkillEventManager.SkillEventType.CharBatgirlCony:
									// Stores the ball effect without a null check, then grows the
									// 8x10x40 box over 0.75 seconds, or over tp's duration if tp
									// is set at that moment.
									m_radiusSkillEffect = ShowEffect("E_Skill_02_Ball_Effect", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
									startDynamicRadius("E_Skill_OB_Explosion", 0.75f, radiusBatGirlSize);
									break;

                case SkillEventManager.SkillEventType.TestDestroySkill:

                        // A test component on the character can override the length through
                        // m_DestroyDistance when it is positive; otherwise the sheriff box is
                        // used.
                        TestSkillEffect testSkillEffect = PlayerController.CharCtrl.GetComponent<TestSkillEffect>();
                        
                        if(testSkillEffect != null && testSkillEffect.m_DestroyDistance > 0)
                        {
                            SetRadius(new Vector3(1f, 10f, testSkillEffect.m_DestroyDistance));
                        }
                        else
                        {
						    SetRadius(radiusSheriffSize);
                        }
						
						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);
                        SkillEnable(skillTime);
					
                    break;
            
                case SkillEventManager.SkillEventType.TestDestroySkill2:

						skillTime = pars[0].fval;
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0f);
						skillTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0f);

                        // The test distance, or 20 without one, sets the grow size through the
                        // interpolation in StartDynamicRadiusTemp.
                        TestSkillEffect testSkillEffect2 = PlayerController.CharCtrl.GetComponent<TestSkillEffect>();
                        float distance = 0f;
                        if(testSkillEffect2 != null && testSkillEffect2.m_DestroyDistance > 0)
                        {
                            distance = testSkillEffect2.m_DestroyDistance;
                        }
                        else
                        {
						    distance = JessicaFlamencoStaticRadiusSizeZ;
                        }
						
                        
						StartDynamicRadiusTemp(skillTime, distance);
					
                    break;
        }
    }

    /// <summary>
    /// Waits for the delay, then does what the Batgirl branch of ReceiveSkillEnable does.
    /// </summary>
    IEnumerator StartCheckDynamicRadius(float skillDelayTime)
    {
        yield return new WaitForSeconds(skillDelayTime);
        m_radiusSkillEffect = ShowEffect("E_Skill_02_Ball_Effect", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, false);
        startDynamicRadius("E_Skill_OB_Explosion", 0.75f, radiusBatGirlSize);
    }
	
	/// <summary>
	/// Runs the bomb sequence only while no first bomb is held. Three bombs are placed 0.25 s
	/// apart, and each starts StartBombSkillOn with a longer box. Timeline: box 5 at 0.08 s, 25 at
	/// 0.33 s, 50 at 0.58 s; trigger off at 0.8 s; SkillStop with the runner's item id at 1.9 s.
	/// </summary>
	IEnumerator CheckBombSkill(float skillDelayTime)
	{
		if(m_bombEffect_1 == null)
		{
			// Invincibility lasts until the first StartBombSkillOn clears it 0.08 s later.
			InGameManager.Invincible = true;
			m_footholdEffect = ShowEffect("E_Skill_Front_Light", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
			m_bombEffect_1 = CreateBombEffect("E_Skill_02_Devil_Fire_00", new Vector3(-1.5f, 0, 5f));
			StartCoroutine("StartBombSkillOn", 5f);
			yield return new WaitForSeconds(0.25f);
			m_bombEffect_2 = CreateBombEffect("E_Skill_02_Devil_Fire_00", new Vector3(1.6f, 0, 15f));
			StartCoroutine("StartBombSkillOn", LeonardCeoStaticRadiusSizeZ);
			yield return new WaitForSeconds(0.25f);
			m_bombEffect_3 = CreateBombEffect("E_Skill_02_Devil_Fire_00", new Vector3(-0.65f, 0, 30f));
			StartCoroutine("StartBombSkillOn", 50f);
		}
		yield return new WaitForSeconds(0.3f);
		colliderRadiusCheck.enabled = false;
		yield return new WaitForSeconds(1.1f);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillStop, (float)InGameParameters.Runner.itemId);
	}
	
	/// <summary>
	/// Each call lengthens the box to zSize + 0.5. Only the first call, while m_skill is false,
	/// enables the skill and the trigger; later calls find the trigger already on.
	/// </summary>
	IEnumerator StartBombSkillOn(float zSize)
	{
		yield return new WaitForSeconds(0.08f);
		InGameManager.Invincible = false;
		startStaticRadius(zSize, "E_Skill_02_Devil_Fire_01");
		CameraSelector.ShakeClash(0f, 2);
		if(!m_skill)
		{
			SkillEnable();
			colliderRadiusCheck.enabled = true;
		}
	}
	
	/// <summary>
	/// Places a bomb effect at an offset from the player. The offset is halved in giant mode, so z
	/// 30 becomes 15. The effect is created at the bottom node and moved by the offset, then
	/// reparented to the player's parent so it no longer follows the player's transform.
	/// </summary>
	Transform CreateBombEffect(string effectName, Vector3 effectLocalPosition)
	{
		GiantModeSkill giantSkill = PlayerController.Skill.FindSkill(SkillType.GiantSkill) as GiantModeSkill;
		if(giantSkill.m_skill)
		{
			effectLocalPosition /= 2f;
		}
		Transform bombEffect = ShowEffect(effectName, Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
		Vector3 localPosition = bombEffect.localPosition;
		localPosition += effectLocalPosition;
		bombEffect.localPosition = localPosition;
		bombEffect.parent = GameObjectSingleton<PlayerController>.Instance.transform.parent;

		localPosition = bombEffect.localPosition;
		// From a side lane, x moves 1.5 toward the center; in any other lane x is left unchanged.
		if(PlayerController.RunCtrl.Path.CurrentLane == eLineType.Left)
		{
			localPosition.x += 1.5f;
		}
		else if(PlayerController.RunCtrl.Path.CurrentLane == eLineType.Right)
		{
			localPosition.x -= 1.5f;
		}
		
		bombEffect.localPosition = localPosition;

		// 이펙트가 땅에 붙어있나
		RaycastHit hit;
		Transform ground = PlayerController.Prefab.RigidbodyTransform;
		Vector3 from = ground.position;
		// Casts a ray down from 20 units above the player and the offset's z ahead, reaching 40
		// units. On a ground hit, the effect's world height snaps to the hit point; on a miss, the
		// height stays unchanged.
		if(Physics.Raycast(from + ground.up * JessicaFlamencoStaticRadiusSizeZ + ground.forward * effectLocalPosition.z, -ground.up, out hit, 40f, LayerManager.groundLayerMask))
		{
			localPosition = bombEffect.position;
			localPosition.y = hit.point.y;
			bombEffect.position = localPosition;
		}
		return bombEffect;
	}

	/// <summary>
	/// Sets held effects to half scale in giant mode and back to unit scale otherwise. The two
	/// SizeFree effects are not resized.
	/// </summary>
	protected override void KeepEffectScale (bool isGiantMode)
	{
		base.KeepEffectScale (isGiantMode);
		if(isGiantMode)
		{
			if(m_waterStreamEffect)
			{
				m_waterStreamEffect.localScale = Vector3.one / 2f;
			}
			if(m_waterEndEffect)
			{
                m_waterEndEffect.localScale = Vector3.one / 2f;
			}
			if(m_radiusSkillEffect)
			{
				m_radiusSkillEffect.localScale = Vector3.one / 2f;
			}
			if(m_footholdEffect)
			{
				m_footholdEffect.localScale = Vector3.one / 2f;
			}
			if(m_bombEffect_1)
			{
				m_bombEffect_1.localScale = Vector3.one / 2f;
			}
			if(m_bombEffect_2)
			{
				m_bombEffect_2.localScale = Vector3.one / 2f;
			}
			if(m_bombEffect_3)
			{
				m_bombEffect_3.localScale = Vector3.one / 2f;
			}
		}
		else
		{
			if(m_waterStreamEffect)
			{
				m_waterStreamEffect.localScale = Vector3.one;
			}
			if(m_waterEndEffect)
			{
				m_waterEndEffect.localScale = Vector3.one;
			}
			if(m_radiusSkillEffect)
			{
				m_radiusSkillEffect.localScale = Vector3.one;
			}
			if(m_footholdEffect)
			{
				m_footholdEffect.localScale = Vector3.one;
			}
			if(m_bombEffect_1)
			{
				m_bombEffect_1.localScale = Vector3.one;
			}
			if(m_bombEffect_2)
			{
				m_bombEffect_2.localScale = Vector3.one;
			}
			if(m_bombEffect_3)
			{
				m_bombEffect_3.localScale = Vector3.one;
			}
		}
	}

		/// <summary>
		/// Restarts the tween stored in tp from z 10 to z 40 linearly; tp must already be set by
		/// startSkillDelay.
		/// </summary>
		public void StartSkill()
		{
            tp.Begin(new Vector3( 0, 0 ,10 ), new Vector3( 0, 0 ,40 ), SimpleTweener.EasingType.LinearEasing);
		}
		
		/// <summary>
		/// Waits one frame, then creates the effect if none is held and starts its position tween,
		/// keeping it in tp. After 0.6 s it hides the effect and clears tp, which ends the tween's
		/// hold on checkDynamicRadius.
		/// </summary>
		public IEnumerator startSkillDelay( string skillEffect )
		{
			yield return new WaitForSeconds(0f);
			if ( m_radiusSkillEffect == null )
			{
				m_radiusSkillEffect =
					ShowEffect( skillEffect,
					           Vector3.zero,
					           Quaternion.identity,
					           PlayerController.Prefab.GetFXNode( eFXNodeKey.D_Bottom ),
					           -1f,
					           false );
                tp = m_radiusSkillEffect.GetComponent<STweenPosition>();
                tp.Begin();
				
			}

			yield return new WaitForSeconds(0.6f);

			if ( m_radiusSkillEffect )
			{
				HideEffect( m_radiusSkillEffect );
				m_radiusSkillEffect = null;
                tp = null;
			}
		}
    /// <summary>
    /// Keeps the unscaled size in radiusDef so a later ResetDynamicRadius can rescale it. All three
    /// axes are multiplied by zScale. Example: z 25 with zScale 2 gives size z 50 and center 25 -
    /// 0.5 = 24.5.
    /// </summary>
    private void SetRadius(Vector3 radius)
    {
        if (!radiusClose)
        {
            radiusClose = true;
        }
			
		radiusDef = radius;
			
        colliderRadiusCheck.center = new Vector3(0,0,radiusDef.z * zScale /2 + m_colliderZposGap );
        colliderRadiusCheck.size = radiusDef * zScale ;


    }
		/// <summary>
		/// Applies radiusDef again with the current zScale without changing radiusClose.
		/// </summary>
		private void SetRadiusForce()
		{

			colliderRadiusCheck.center = new Vector3(0,0,radiusDef.z * zScale /2 + m_colliderZposGap );
			colliderRadiusCheck.size = radiusDef * zScale ;
		}
    /// <summary>
    /// With force the trigger turns on at once; otherwise a timed SkillEnable or the caller must
    /// turn it on. The length is zSize minus the gap, so 12 becomes 12.5 with the default gap.
    /// </summary>
    public void startStaticRadius(float zSize, string effectName, bool force = false)
    {
        if(force)
        {
            colliderRadiusCheck.enabled = true;

        }
        radiusAllLineSize.z = zSize ;
        radiusAllLineSize.z -= m_colliderZposGap;
        SetRadius(radiusAllLineSize);
        obstacleEffectName = effectName;
    }

    public void stopStaticRadius()
    {
        colliderRadiusCheck.enabled = false;
    }

    /// <summary>
    /// SetRadius first sets the full target size, and the target length is then read back from the
    /// collider, with zScale already applied. checkDynamicRadius then grows the box from zero
    /// toward that length.
    /// </summary>
    public void StartDynamicRadius(float zSize, string effectName, float time)
    {
        radiusAllLineSize.z = 0;
        obstacleEffectName = effectName;
        m_maxDynamicTime = time;
		SetRadius (new Vector3 (radiusAllLineSize.x, radiusAllLineSize.y, zSize));
        SkillEnable();
        StartCoroutine("checkDynamicRadius", new object[]{m_maxDynamicTime, colliderRadiusCheck.size.z});
    }
		/// <summary>
		/// Extra length added to the growing box. Only the overload below sets it, and
		/// checkDynamicRadius sets it back to 0 when growth ends.
		/// </summary>
		float begin;
		/// <summary>
		/// Grows the fighter-sized box over time seconds, starting from an extra length of begin.
		/// </summary>
		public void StartDynamicRadius(string effect, float time, float begin)
		{
			this.begin = begin;
			startDynamicRadius (effect, time, radiusFighterSize);
		}
    void startDynamicRadius(string effect,float time, Vector3 size)
    {
        obstacleEffectName = effect;
        radiusAllLineSize.z = 0;
        m_maxDynamicTime = time;
        SetRadius(size);
        SkillEnable();
        StartCoroutine("checkDynamicRadius", new object[]{m_maxDynamicTime, colliderRadiusCheck.size.z});
    }
    /// <summary>
    /// Interpolates between the fighter (8x10x40) and sheriff (1x10x25) sizes by distance / 20.
    /// Vector3.Lerp clamps t to 0..1, so distance 10 gives 4.5x10x32.5, and any distance of 20 or
    /// more gives the sheriff size. The growth loop still takes width and height from
    /// radiusAllLineSize.
    /// </summary>
    void StartDynamicRadiusTemp(float time, float distance)
    {
        radiusAllLineSize.z = 0;
        m_maxDynamicTime = time;
        SetRadius(Vector3.Lerp(radiusFighterSize, radiusSheriffSize, distance / JessicaFlamencoStaticRadiusSizeZ));
        SkillEnable();
        StartCoroutine("checkDynamicRadius", new object[]{m_maxDynamicTime, colliderRadiusCheck.size.z});
    }

    public float ZScale
    {
        get { return zScale; }
    }

    /// <summary>
    /// Stores the new scale. The box is rescaled only if some size has already been set through
    /// SetRadius.
    /// </summary>
    public void ResetDynamicRadius(float ZScale)
    {
        zScale = ZScale;

        if (radiusClose)
        {
            SetRadiusForce();
        }
    }

    /// <summary>
    /// Growth state of checkDynamicRadius. The elapsed time is a field shared by every run of that
    /// coroutine, and it is set back to 0 when a run finishes.
    /// </summary>
    [SerializeField]
    float m_frameRateTime = 0;
    [SerializeField]
    float m_currentDynamicTime = 0;
    [SerializeField]
    float m_maxDynamicTime = 0;

	/// <summary>
	/// Tween from startSkillDelay. While set, it replaces the growth duration at the start of
	/// checkDynamicRadius and sets a minimum box length on each frame.
	/// </summary>
	public STweenPosition tp;
    Vector3 radiusDef;

				public float currentZsize = 0f;

    /// <summary>
    /// Grows the box each frame. Real elapsed time times Time.timeScale is added to the total, so a
    /// timeScale of 0 freezes growth. Length = elapsed / duration × target + begin, raised to the
    /// tween's z when tp is set, then capped at target. Example: duration 0.75, target 40, begin 0:
    /// after 0.3 s the box is 16 long.
    /// </summary>
    IEnumerator checkDynamicRadius(object[] param)
    {
        float duration = (float)param[0];
        float targetZsize = (float)param[1];

        float baseTime = Time.realtimeSinceStartup;

				if (tp != null) {
						duration = tp.Duration;
				}

        m_frameRateTime = Time.realtimeSinceStartup;
        while (m_currentDynamicTime < duration)
        {
            m_frameRateTime = Time.realtimeSinceStartup - baseTime;
            m_currentDynamicTime += m_frameRateTime * Time.timeScale;

            currentZsize = (m_currentDynamicTime / duration) * targetZsize +begin;
																				if (tp != null) {
																						if (currentZsize < tp.Value.z) {
																								currentZsize = tp.Value.z;
							
																						}
				

																				}
            if (currentZsize > targetZsize)
            {
                currentZsize = targetZsize;
            }
            radiusAllLineSize.z = currentZsize; 
            // Width and height come from radiusAllLineSize, not from the size passed to SetRadius.
            colliderRadiusCheck.center = new Vector3(0, 0, radiusAllLineSize.z / 2 + m_colliderZposGap );
            colliderRadiusCheck.size = new Vector3(radiusAllLineSize.x, radiusAllLineSize.y, radiusAllLineSize.z );
            colliderRadiusCheck.enabled = true;

            // Restarting the base time each frame makes the next step add only that frame's
            // elapsed time.
            baseTime = Time.realtimeSinceStartup;

            yield return null;
        }

        m_currentDynamicTime = 0;

				begin = 0;
				currentZsize = 0;

        // When growth ends, InGameDestroy only disables the skill, fighter and Batgirl report
        // SkillStop, and every other event reports ConditionStart.
        switch (m_skillEventType)
        {
            case SkillEventManager.SkillEventType.InGameDestroy:
                SkillDisable();
                break;
						case SkillEventManager.SkillEventType.CharBatgirlCony:
						case SkillEventManager.SkillEventType.CharFighterLeonard:
							SkillDisable();
							EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillStop, 0.0f);
							break;
            default:
                SkillDisable();
                EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.ConditionStart, 0.0f);
                break;
        }
    }
    /// <summary>
    /// Looks for ObstacleBase on the hit object, then on its direct parent. Null data, or no
    /// component on either object, returns null.
    /// </summary>
    public static ObstacleBase GetObstacle(GameObject data)
    {
        if ( data == null)
            return null;

        var obstacle = data.GetComponent<ObstacleBase>();

        if (obstacle == null && data.transform.parent != null)
        {
            obstacle = data.transform.parent.GetComponent<ObstacleBase>();
        }

        return obstacle;
    }

    /// <summary>
    /// Only TriggerEnter is handled. Hits on the InGameTrigger layer are ignored, as are obstacles
    /// whose parentController has NoCrashFlag set. Hits on the Obstacle or Ground layer, and NPC
    /// obstacles, get an effect, a crash, a sound and a per-skill reward.
    /// </summary>
    void onRadiusObstacleCheck(ColliderEventData data)
    {
        switch (data.eventType)
        {
            case ColliderEventType.TriggerEnter:
                ObstacleBase controller = GetObstacle(data.collider.gameObject);
                if ( controller != null )
                {
                    if (data.collider.gameObject.layer == LayerMask.NameToLayer("InGameTrigger"))
                    {
                        break;
                    }
                    if (controller.parentController == null || 
                        controller.parentController.NoCrashFlag == false)
                    {
                        
                        if( data.collider.gameObject.layer == LayerMask.NameToLayer("Obstacle") ||
                            data.collider.gameObject.layer == LayerMask.NameToLayer("Ground") ||
                            controller.obstacleType == ObstacleBase.ObstacleType.NPC)
                        {
                            Transform target = controller.transform;
                            Vector3 root = controller.transform.position;
                            Vector3 position = controller.transform.position;

                            // Except for DevilCony and FrozenCorpse, the effect is raised by half
                            // the obstacle's box height.
                            if (m_skillEventType != SkillEventManager.SkillEventType.CharDevilCony
                                && m_skillEventType != SkillEventManager.SkillEventType.CharFrozenCorpseJessica
                                && controller.GetComponent<BoxCollider>())
                            {
                                position.y += controller.GetComponent<BoxCollider>().size.y / 2f;
                            }
                            Transform forceEffect = null;
                            switch (m_skillEventType)
                            {
                                case SkillEventManager.SkillEventType.CharDraculaBrown :
                                    Vector3 vector1 = controller.transform.position - PlayerController.BaseTransform.position;
                                    Vector3 vector2 = PlayerController.BaseTransform.forward;
                                    
                                    // Signed angle in degrees between the player's forward vector
                                    // and the direction to the obstacle. The sign comes from the
                                    // x-z cross product. Example: forward (0,0,1) and an obstacle
                                    // at offset (1,0,1) give cross 1·0 − 1·1 = −1 and an angle of
                                    // −45°, which picks the Right effect. Within ±5° the centered
                                    // effect plays.
                                    float angle = Mathf.Acos(Vector3.Dot(controller.transform.position - PlayerController.BaseTransform.position, PlayerController.BaseTransform.forward) / (vector1.magnitude * vector2.magnitude)) * (vector1.z * vector2.x - vector1.x * vector2.z> 0 ? 1 : -1) * Mathf.Rad2Deg;

                                    if(angle > 5f)
                                    {
                                        forceEffect = ShowEffect("E_Skill_01_Dracula_Left", position, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                                    }
                                    else if( angle < -5f)
                                    {
                                        forceEffect = ShowEffect("E_Skill_01_Dracula_Right", position, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                                    }
                                    else 
                                    {
                                        forceEffect = ShowEffect("E_Skill_01_Dracula_02", position, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                                    }
                                    break;
                                case SkillEventManager.SkillEventType.CharFighterLeonard:
                                    forceEffect = ShowEffect(obstacleEffectName, position, Quaternion.identity, null);
                                    break;
																case SkillEventManager.SkillEventType.TestDestroySkill:
																case SkillEventManager.SkillEventType.TestDestroySkill2:
																		// Test skills play the test component's effects
																		// directly, so forceEffect stays null and no timed
																		// hide follows.
																		TestSkillEffect testSkillEffect = PlayerController.CharCtrl.GetComponent<TestSkillEffect>();
																		if (testSkillEffect != null && testSkillEffect.m_DestroyEffectName != null)
																		{
																			testSkillEffect.m_DestroyEffectName.Play(position, controller.transform.rotation);
																		}
																		
																		if(testSkillEffect != null && testSkillEffect.m_DestroyingEffectName != null)
																		{
																			testSkillEffect.m_DestroyingEffectName.Play();
																		}



																		break;
																				
																				case SkillEventManager.SkillEventType.CharFiremanCony:

																						forceEffect = ShowEffect(obstacleEffectName, position, Quaternion.identity, null);
																						// Besides the hit effect, each fireman hit reports
																						// caught gold with 2.0 and refreshes the coin count.
																						EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, 2.0f);
																						EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount);

																						break;
																				
																				default:
                                    forceEffect = ShowEffect(obstacleEffectName, position, Quaternion.identity, null);
                                    break;
                            }
                            // Places the effect at the obstacle's position and rotation and hides
                            // it after 1.2 s.
                            if (forceEffect != null)
                            {
								forceEffect.position = position;
                                forceEffect.rotation = controller.transform.rotation;

                                HideEffect(forceEffect, 1.2f);
                            }

						    // Crashes the obstacle with the trigger's transform as the source.
						    CrashObstacleBase(controller, colliderRadiusCheck.transform);

						    
						    (GameObjectSingleton<SoundManager>.Instance).Play(ContainerDataSoundString.GetSoundString(eSoundEffectSkill.skill_mj_obs_dis));

                            switch(m_skillEventType)
                            {
                            	case SkillEventManager.SkillEventType.CharMozartBrown:
									EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, 500f, true, false);
     	                            break;

                                case SkillEventManager.SkillEventType.CharDevilCony:
                                    // Random.Range with ints returns 0 to 99, so <= 40 covers 41
                                    // of the 100 outcomes and drops one big coin. Otherwise seven
                                    // small coins are scattered.
                                    if (UnityEngine.Random.Range(0, 100) <= 40) 
                                    {
                                        string effectId = "E_Bonus_Big_Coin";

                                        Transform coin =
                                            ObjectPoolManager.SpawnObject(SpawnPoolType.CoinPool, "O_IT_0019", root,
                                                                            target.rotation, target.parent);

                                        coin.GetComponent<Coin>().ChangeCoinEffect(effectId);
                                    }
                                    else
                                    {
                                        for(int i = 0 ; i < 7; i++)
                                        {
                                            Transform tCoin = ObjectPoolManager.SpawnObject(SpawnPoolType.CoinPool, "O_IT_0000", root,
                                                                            target.rotation, target.parent);

                                            // Each coin is briefly parented to the D_Bottom node
                                            // so the random scatter of ±1 in x and ±2.5 in z
                                            // follows the player's axes, then it is returned to
                                            // the obstacle's parent.
                                            tCoin.parent = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);

                                            var coinLocalPos = tCoin.localPosition + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-2.5f, 2.5f));

                                            tCoin.localPosition = coinLocalPos;
                                            tCoin.parent = target.parent;
                                        }
                                    }
                                break;

                                case SkillEventManager.SkillEventType.CharDraculaBrown:
                                    float HpDrainAmount = 1.5f;
                                    // Heals 1.5 plus the HP_BONUS_PERCENT tier value looked up
                                    // with 1.5 as its argument.
                                    float HpBonusAmount = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.HP_BONUS_PERCENT, HpDrainAmount);                                    
                                    EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, HpDrainAmount + HpBonusAmount, 0);

                                    PlayerController.Effect.PlayHealFxDracula();
                                    break;

                                case SkillEventManager.SkillEventType.CharCeoLeonard:
                                    // Random.Range(0, 100) <= 20 covers 21 of the 100 outcomes,
                                    // and only then does a coin spawn at the obstacle.
                                    if (UnityEngine.Random.Range(0, 100) <= 20) 
                                    {
                                        Transform coin = ObjectPoolManager.SpawnObject(SpawnPoolType.CoinPool, "O_IT_0002", root,
                                                                                        target.rotation, target.parent);
                                        showMotionItem(coin.localPosition);
                                    }
                                    break;
                            }
                        }
                    }
                }
                break;
        }
    }
    
    private void showMotionItem(Vector3 position)
    {
        
    }
}
