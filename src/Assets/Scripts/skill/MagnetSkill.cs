/*
 * Runs a magnet skill that pulls coins and in-game items toward the player while it is active.
 * Reset builds two trigger boxes: a large one that takes in tagged objects it touches, adds them
 * to m_CollectCoins and marks them with the magnet collector tag, and a small child one that
 * finishes each object by playing its effect and calling ProcessMagnet. LateUpdate moves every
 * object in the dictionary toward the large box's transform each frame. ReceiveSkillEnable picks
 * the duration, box size, anchor and visual effect for each event type, and SkillDisable turns the
 * triggers off and returns any object still in flight to the player tag. Initialize has to run
 * before the other calls, because it fetches the magnet node that Reset parents the triggers under
 * and registers the coin-state listener that CleanUp removes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MagnetSkill : SkillBase
{
    /// <summary>
    /// Looked up again on every ReceiveSkillEnable call, so that a running start dash can block or
    /// cut short other magnet sources.
    /// </summary>
    private SkillBase startDashSkill;
    // colider
    [SerializeField]    private float m_colliderZposGap = -0.5f;
    /// <summary>
    /// Large trigger that gathers objects; it stays disabled from Reset until SkillEnable turns it
    /// on.
    /// </summary>
    private BoxCollider              collierMagnetCheck;
    private GameObject               magnetCheck;
    /// <summary>
    /// Small trigger under magnetCheck; an object that reaches it is collected rather than pulled.
    /// </summary>
    private BoxCollider              collierRemoveCheck;

    // visible
    [SerializeField]    private AttachEffectInfo    m_magnetEffectFx;

    // position and transprt
    private Transform m_MagnetNodeTr;
    /// <summary>
    /// Transforms returned by ShowEffect; SkillDisable hides them and sets them to null so the next
    /// activation starts fresh.
    /// </summary>
    private Transform m_magnetEffectTr;
    private Transform m_magnetTailEffectTr;
    /// <summary>
    /// Worked out again on each ProcessSkill call from the current run speed, so this starting
    /// value is only used before the first pull.
    /// </summary>
    private float     magnetSpeed      = 15f;
    /// <summary>
    /// Local offset of magnetCheck under the magnet node; several cases also reuse it as the box
    /// centre.
    /// </summary>
    private Vector3   magnetPosition   = new Vector3(0f, -1f, 0f);
    [SerializeField]    private Vector3   magnetSize       = new Vector3(15f, 15f, 15f);
    private Vector3   magnetStewardessPosition   = new Vector3(-0.3f, -1f, -0.7f);
    /// <summary>
    /// Scale applied to radiusDef by the flexible sizing methods; ResetDynamicRadius sets it from
    /// outside.
    /// </summary>
    public float zScale = 1f;
    // coin list
    private Dictionary<int, MapObjectBase> m_CollectCoins = new Dictionary<int, MapObjectBase>();

    // sound
    private AudioObject                    soundBase;

    // flex
    private bool  radiusClose = false;
    /// <summary>
    /// Size captured by the first flexible sizing call while radiusClose is false; after that every
    /// flexible call sizes the box from this value and not from its own argument.
    /// </summary>
    private Vector3 radiusDef   = new Vector3();


    protected override void Awake()
    {
        base.Awake();
        this.skillType = SkillType.MagnetSkill;

        // The order of this list works as a priority: ReceiveSkillEnable compares an incoming
        // type's index with m_skillUseIndex and rejects types listed after the one in use, so
        // earlier entries win.
        listItemEventType.Add(SkillEventManager.SkillEventType.CharRedCapeCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharActressChoco);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharRedCatJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharArabianJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharStewardessJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharFlamencoJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharConymanniaBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.TierShieldMagnet);
        listItemEventType.Add(SkillEventManager.SkillEventType.StartDashMagnet);
		listItemEventType.Add(SkillEventManager.SkillEventType.InGameMagnet);
        
		listItemEventType.Add(SkillEventManager.SkillEventType.TestMagnetSkill);
    }


    public override void Start()
    {
        base.Start();
    }


    public override void Update()
    {
        base.Update();
    }


    void LateUpdate()
    {
        // Also runs after the skill has stopped if objects are still stored; the dictionary
        // changes only in the trigger and event callbacks, never inside this loop.
        if(IsSkillRunning || m_CollectCoins.Count > 0)
        {
            // make coins to follow this
            foreach(KeyValuePair<int, MapObjectBase> pair in m_CollectCoins)
            {
                ProcessSkill(pair.Value);
            }
        }
    }


    public override void OnDestroy()
    {
        base.OnDestroy();
    }


    public override void Initialize()
    {
        base.Initialize();

        // Has to be fetched before Reset, which parents magnetCheck under this node.
        m_MagnetNodeTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Magnet);
        
        if(m_magnetEffectFx != null)
        {
            m_magnetEffectFx.Initialize();
        }
        
        Reset();

        m_CollectCoins.Clear();

        // Paired with the unregister in CleanUp; without it, coins whose magnet state is turned
        // off would stay in m_CollectCoins.
        EventManager.RegisterListener(EventManager.EVENTTYPE.CoinSpawnState, OnCoinStateChange);
    }


    public override void Reset()
    {
        System.Type type = typeof(MagnetSkill);

        // Destroying the old object also removes its RemoveCheckCoin child, so calling Reset again
        // does not leave duplicate triggers.
        if(magnetCheck != null)
        {
            GameObject.Destroy(magnetCheck);
        }
        magnetCheck = new GameObject(type.Name);
        magnetCheck.layer = LayerMask.NameToLayer("Player");
        magnetCheck.transform.parent = m_MagnetNodeTr;
        magnetCheck.transform.localPosition = magnetPosition;
        magnetCheck.transform.localRotation = Quaternion.Euler(Vector3.zero);
        collierMagnetCheck = magnetCheck.AddComponent<BoxCollider>();
        collierMagnetCheck.isTrigger = true;
        // Moving the centre forward by half the depth makes the box start at the node and reach
        // ahead: with the default depth of 15, it covers local z from 0 to 15.
        collierMagnetCheck.center = new Vector3(0f, 0f, magnetSize.z / 2f);
        collierMagnetCheck.size = magnetSize;
        collierMagnetCheck.enabled = false;
        ColliderEvent collier = magnetCheck.AddComponent<ColliderEvent>();
        collier.AddColliderEvent(OnMarnetColliderEvent);

        if(magnetCheck != null)
        {
            GameObject.Destroy(collierRemoveCheck);
        }
        // A child of magnetCheck at its origin, so it follows magnetCheck wherever a skill case
        // reparents it, and it stays where pulled objects end up.
        GameObject removeCollider = new GameObject("RemoveCheckCoin");
        removeCollider.layer = LayerMask.NameToLayer("Player");
        removeCollider.transform.parent = magnetCheck.transform;
        removeCollider.transform.localPosition = Vector3.zero;
        collierRemoveCheck = removeCollider.AddComponent<BoxCollider>();
        collierRemoveCheck.isTrigger = true;
        // With centre y 0.8 and height 1.5, the box covers local y from 0.05 to 1.55 above the
        // pull target.
        collierRemoveCheck.center = new Vector3(0f, 0.8f, 0f);
        collierRemoveCheck.size = new Vector3(0.5f, 1.5f, 0.5f);
        collierRemoveCheck.enabled = false;
        ColliderEvent collierRemove = removeCollider.AddComponent<ColliderEvent>();
        collierRemove.AddColliderEvent(OnMagnetRemoveCoinEvent);
    }


    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);

        // Both triggers go on together; gathering without the remove box would pull objects that
        // never get collected.
        collierMagnetCheck.enabled = true;
        collierRemoveCheck.enabled = true;

        // Raises DpRateChange with true; SkillDisable raises it with false to close the pair.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
    }


    public override void SkillDisable()
    {
        base.SkillDisable();

        collierMagnetCheck.enabled = false;
        collierRemoveCheck.enabled = false;

        // Objects still in flight get back the player collector tag so they can be picked up
        // normally once the pull stops.
        foreach(KeyValuePair<int, MapObjectBase> pair in m_CollectCoins)
        {
            pair.Value.collectorName = TagsManager.PlayerTag;
        }
        m_CollectCoins.Clear();

        if(m_magnetEffectFx != null)
        {
            m_magnetEffectFx.EndPlay();
        }
        // Some cases parent magnetCheck under an effect transform that is hidden just below, so it
        // is moved back to the magnet node first.
        magnetCheck.transform.parent = m_MagnetNodeTr;
        magnetCheck.transform.localPosition = magnetPosition;

        if(m_magnetEffectTr)
        {
            HideEffect(m_magnetEffectTr, 0);
            m_magnetEffectTr = null;
        }
        if(m_magnetTailEffectTr)
        {
            HideEffect(m_magnetTailEffectTr, 0);
            m_magnetTailEffectTr = null;
        }
        if(soundBase)
        {
            soundBase.Stop();
            soundBase = null;
        }
        
        // Stopping by name matches the name-based StartCoroutine in the CharArabianJessica case.
        StopCoroutine("checkShowEffect");
        
        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
    }


    public override void CleanUp()
    {
        base.CleanUp();

        collierMagnetCheck.enabled = false;
        collierRemoveCheck.enabled = false;

        m_CollectCoins.Clear();

        // Removes the listener added in Initialize.
        EventManager.UnregisterListener(EventManager.EVENTTYPE.CoinSpawnState, OnCoinStateChange);

        if(m_magnetEffectFx != null)
        {
            m_magnetEffectFx.Cleanup();
        }
        if(m_magnetEffectTr)
        {
            HideEffect(m_magnetEffectTr, 0f);
            m_magnetEffectTr = null;
        }
    }


    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        startDashSkill = PlayerController.FindSkill(SkillType.StartDashSkill);
        // While start dash runs, only StartDashMagnet passes; InGameMagnet first disables the
        // current magnet and then goes on, and every other type is dropped.
        if(startDashSkill && startDashSkill.IsSkillRunning && type != SkillEventManager.SkillEventType.StartDashMagnet)
        {
            if(type == SkillEventManager.SkillEventType.InGameMagnet)
            {
                this.SkillDisable();
            }
            else
            {
                return;
            }
        }

        base.ReceiveSkillEnable(type, pars);
		// A type ranked below the one in use is passed to CheckOverwrittenSkill with its duration
		// before being rejected just below.
		if(listItemEventType.IndexOf(type) > m_skillUseIndex)
		{
			CheckOverwrittenSkill(type, SkillEventManager.SkillEventType.InGameMagnet, pars[0].fval);
		}
		
        // Rejects a lower-ranked type while another is in use; types not in the list give index -1
        // and are never rejected here.
        if(m_skillUseIndex != -1 && listItemEventType.IndexOf(type) > m_skillUseIndex)
        {
            return;
        }

        // check stays true for every handled case, and only such cases can start the tier
        // double-cherry event at the end.
        float defaultTime = -1;
        bool check = true;
        switch(type)
        {
            // Sets only the box centre and returns before any enable, so no duration is read and
            // no double cherry is started.
            case SkillEventManager.SkillEventType.InGameReady:
                collierMagnetCheck.center = magnetPosition;
                return;
            case SkillEventManager.SkillEventType.StartDashMagnet:
            case SkillEventManager.SkillEventType.InGameMagnet:
                // reset
                magnetCheck.transform.parent = m_MagnetNodeTr;
                magnetCheck.transform.localPosition = magnetPosition;
                collierMagnetCheck.center = magnetPosition;

                // time
                defaultTime = pars[0].fval;
                // Only the StartDash, InGame and Test magnet cases add bonus time to the duration
                // they receive.
                defaultTime = AddBonusTime(defaultTime);
                
                // size
                if(pars.Length > 1)
                {
                    // The whole vector is divided by 3, so only z stays non-zero: pars[1] of 30
                    // gives size (0, 0, 10) and a centre z of 5.
                    SetMagnetSize(new Vector3(0f, 0f, pars[1].fval)/3);
                }
                else
                {
                    SetRadius(magnetSize);
                }

                SkillEnable(defaultTime);
    
                // effect
                m_magnetEffectTr = ShowEffect("E_Magnet", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center));
                
                break;
            case SkillEventManager.SkillEventType.CharRedCapeCony:
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);

                // effect
                m_magnetEffectTr = ShowEffect("E_Skill_02_basket", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front));
                // The pull target becomes the basket effect's origin, so objects fly toward the
                // basket instead of the magnet node.
                magnetCheck.transform.parent = m_magnetEffectTr;
                magnetCheck.transform.localPosition = Vector3.zero;

                // sound
                soundBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_magnet_2));

                //stop other skill
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 0, (int)SkillType.ItemTimePlus, -1);
                break;
            case SkillEventManager.SkillEventType.CharActressChoco:
                magnetCheck.transform.parent = m_MagnetNodeTr;
                magnetCheck.transform.localPosition = magnetPosition;
                // time
                defaultTime = pars[0].fval;
                // With the default size of 15, this is (5, 5, RoadWidth*3), and it is kept only if
                // radiusDef has not been captured yet.
                collierMagnetCheck.size = new Vector3(magnetSize.z/3, magnetSize.z/3, PathController.RoadWidth*3);
                if(!radiusClose)
                {
                    radiusDef = collierMagnetCheck.size;
                    radiusClose = true;
                }
                // Example with zScale 1 and the default gap: centre z = 5 * 1 / 2 - 0.5 = 2.0.
                collierMagnetCheck.center = new Vector3(0f, 0f, (magnetSize.z/3) * zScale / 2f + m_colliderZposGap);
                collierMagnetCheck.size = radiusDef * zScale;

                SkillEnable(defaultTime);

                // effect
                m_magnetEffectTr = ShowEffect("E_Skill_01_Magnet", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center));
                m_magnetTailEffectTr = ShowEffect("E_Skill_01_Heart_Tail", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));

                //stop other skill
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 0, (int)SkillType.ItemTimePlus, -1);
                break;
            case SkillEventManager.SkillEventType.CharRedCatJessica:
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);

                break;
            case SkillEventManager.SkillEventType.CharArabianJessica:
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);

                // Started by name so SkillDisable can stop it by the same name.
                StartCoroutine("checkShowEffect");
                
                break;
            case SkillEventManager.SkillEventType.CharStewardessJessica:
                magnetCheck.transform.parent = m_MagnetNodeTr;
                // Uses a different offset from the other cases, placing the pull target lower-left
                // and behind the node.
                magnetCheck.transform.localPosition = magnetStewardessPosition;
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);
                
                // effect
                m_magnetEffectTr = ShowEffect("E_Skill_03_Bag_Magnet", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));

                //stop other skill
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 0, (int)SkillType.ItemTimePlus, -1);
                
                break;
            case SkillEventManager.SkillEventType.CharFlamencoJessica:
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);

                break;
            case SkillEventManager.SkillEventType.CharConymanniaBrown:
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);

                // effect
                m_magnetEffectTr = ShowEffect("E_Skill_01_Mania_Magnet", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                // The pull target moves with the effect, 3.5 units ahead of its origin.
                magnetCheck.transform.parent = m_magnetEffectTr;
                Vector3 manniaPos = new Vector3(0f, 0f, 3.5f);                
                magnetCheck.transform.localPosition = manniaPos;

                // sound
                soundBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_magnet_2));

                //stop other skill
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 0, (int)SkillType.ItemTimePlus, -1);

                break;
            // Not in listItemEventType, so its index is -1 and the priority checks above never
            // reject it.
            case SkillEventManager.SkillEventType.CharFrankenLeonard:
                // time
                defaultTime = pars[0].fval;
                SetRadius(magnetSize);

                SkillEnable(defaultTime);

                // effect
                m_magnetEffectTr = ShowEffect("E_Magnet", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center));

                //stop other skill
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 0, (int)SkillType.ItemTimePlus, -1);
                break;
            case SkillEventManager.SkillEventType.TierShieldMagnet:
                //reset
                magnetCheck.transform.parent = m_MagnetNodeTr;
                magnetCheck.transform.localPosition = magnetPosition;
                collierMagnetCheck.center = magnetPosition;

                //time
                defaultTime = pars[0].fval;
                // Requires a second parameter holding the box width and height.
                collierMagnetCheck.size = new Vector3(pars[1].fval, pars[1].fval, PathController.RoadWidth*3);
                if(!radiusClose)
                {
                    radiusDef = collierMagnetCheck.size;
                    radiusClose = true;
                }
                collierMagnetCheck.center = new Vector3(0f, 0f, pars[1].fval * zScale / 2f + m_colliderZposGap);
                collierMagnetCheck.size = radiusDef * zScale;

                SkillEnable(defaultTime);

                //effect
                m_magnetEffectTr = ShowEffect("E_Magnet", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center));

                //stop other skill
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 0, (int)SkillType.ItemTimePlus, -1);

                break;
            case SkillEventManager.SkillEventType.TestMagnetSkill:
                // reset
                magnetCheck.transform.parent = m_MagnetNodeTr;
                magnetCheck.transform.localPosition = magnetPosition;
                collierMagnetCheck.center = magnetPosition;

                // time
                defaultTime = pars[0].fval;
                defaultTime = AddBonusTime(defaultTime);
                
                // size
                if(pars.Length > 1)
                {
                    SetMagnetSize(new Vector3(0f, 0f, pars[1].fval)/3);
                }
                else
                {
                    SetRadius(magnetSize);
                }

                SkillEnable(defaultTime);

                break;
            default:
                check = false;
                break;
        }

        // Sends the same duration on, so for InGameMagnet the double cherry gets the
        // bonus-extended time.
        if(check && TierSkillManager.CheckTierSkillEnableAndRunnable(LRTierSkillCategory.MAGNETIC_MUFFIN))
        {
            EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameDoubleCherry, defaultTime);
        }
    }

    
    /// <summary>
    /// Plays a 1.5-second start effect, then after 0.2 seconds shows the steady lamp effect only if
    /// none is stored yet.
    /// </summary>
    IEnumerator checkShowEffect()
    {
        ShowEffect("E_Skill_03_Lamp_Start", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 1.5f);
        
        yield return new WaitForSeconds(0.2f);
        
        if(m_magnetEffectTr == null)
        {
            // effect
            m_magnetEffectTr = ShowEffect("E_Skill_03_Lamp", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front));
        }
    }
    

    /// <summary>
    /// Centres the box at half its depth so it reaches ahead from the anchor; it does not touch
    /// radiusDef.
    /// </summary>
    public void SetMagnetSize(Vector3 size)
    {
        collierMagnetCheck.center = new Vector3(0f, 0f, size.z/2);
        collierMagnetCheck.size = size;
    }


    /// <summary>
    /// Keying by instance ID stops an object from being added twice, and inactive objects are
    /// skipped.
    /// </summary>
    private void OnMarnetColliderEvent(ColliderEventData data)
    {
        ColliderEventType eventType = data.eventType;
        switch(eventType)
        {
            case ColliderEventType.TriggerEnter:
                if(data.collider.CompareTag("Coin") || data.collider.CompareTag("IngameItem"))
                {
                    MapObjectBase mapObject = data.collider.gameObject.GetComponent<MapObjectBase>();
                    if(mapObject && mapObject.gameObject.activeSelf &&
                       !m_CollectCoins.ContainsKey(mapObject.GetInstanceID()))
                    {
                        m_CollectCoins.Add(mapObject.GetInstanceID(), mapObject);
                        
                        mapObject.collectorName = TagsManager.MagnetTag;
                    }
                }
                break;
        }
    }


    private void OnMagnetRemoveCoinEvent(ColliderEventData data)
    {
        // Once the game is over, objects touching the remove box are not collected.
        if(InGameManager.IsGameOver)
            return;

        ColliderEventType eventType = data.eventType;
        switch(eventType)
        {
            case ColliderEventType.TriggerEnter:
                if(data.collider.CompareTag("Coin") || data.collider.CompareTag("IngameItem"))
                {
                    MapObjectBase mapObject = data.collider.GetComponent<MapObjectBase>();
                    if(mapObject)
                    {
                        // play effect
                        if(mapObject.effectName.Length > 0)
                        {
                            PlayerController.Effect.PlayFX(mapObject.effectName, eFXNodeKey.D_Front);
                        }
                        
                        // remove list and skill process
                        m_CollectCoins.Remove(mapObject.GetInstanceID());

                        // Setting velocity to zero means a reused object starts its next pull from
                        // rest.
                        mapObject.velocity = 0f;

                        // Hands the object to MapObjectBase for collection after it has left the
                        // pull dictionary.
                        mapObject.ProcessMagnet();
                    }
                }
                break;
        }
    }


    /// <summary>
    /// Each call adds to the object's velocity, and the Lerp factor velocity * deltaTime grows
    /// until it reaches 1 and snaps the object to the target.
    /// </summary>
    public void ProcessSkill(MapObjectBase mapObject)
    {
        if(mapObject && mapObject.gameObject.activeSelf)
        {
            // Linear in run speed: speed 13 gives 15 and speed 25 gives 35.
            magnetSpeed = (PlayerController.RunCtrl.Speed - 13f) / 12f * 20 + 15;
            mapObject.velocity += Time.deltaTime * magnetSpeed;
            mapObject.cachedTransform.position = Vector3.Lerp(mapObject.cachedTransform.position,
                                                               magnetCheck.transform.position,
                                                               mapObject.velocity * Time.deltaTime);
        }
    }


    /// <summary>
    /// pars[0] must hold a Coin and pars[1] a bool; false releases the coin back to the player tag.
    /// </summary>
    private void OnCoinStateChange(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        Coin coin = pars[0].GetObject<Coin>();

        bool magnet = pars[1].bval;
        if(!magnet) // disable magnet
        {
            coin.collectorName = TagsManager.PlayerTag;
            m_CollectCoins.Remove(coin.GetInstanceID());
        }
    }

    //flex
    private void SetRadius(Vector3 radius)
    {
        if(!radiusClose)
        {
            radiusDef = radius;
            radiusClose = true;
        }

        collierMagnetCheck.center = new Vector3(0f, 0f, radiusDef.z * zScale / 2f + m_colliderZposGap);
        collierMagnetCheck.size = radiusDef * zScale;
    }

    private void SetRadiusForce()
    {
        // Adds 5 to the depth used for the centre but not to the size: with the same values as
        // above, the centre z is 9.5.
        collierMagnetCheck.center = new Vector3(0f, 0f, (radiusDef.z + 5f) * zScale / 2f + m_colliderZposGap);
        collierMagnetCheck.size = radiusDef * zScale;
    }

    /// <summary>
    /// Public entry point that changes the scale and resizes the box at once from radiusDef.
    /// </summary>
    public void ResetDynamicRadius(float ZScale)
    {
        zScale = ZScale;
        SetRadiusForce();
    }
}
