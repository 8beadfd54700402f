/*
 * Turns coins in chosen states into another coin type while the skill runs. Initialize builds a
 * disabled trigger BoxCollider under the player's magnet FX node. ReceiveSkillEnable sets the
 * trigger states, target state, change-effect name and reach for the incoming event, then
 * SkillEnable turns the collider on. Each matching TriggerEnter goes through startChangeItem,
 * which despawns the coin and spawns a replacement from the coin pool at the same local pose and
 * parent, handing over its map-object controller. SkillDisable turns the collider off and hides
 * any wave effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeHelpItemSkill : SkillBase
{
    #region Inspector and member variables
  
    /// <summary>
    /// Name of the effect handed to each replacement coin; set per event in ReceiveSkillEnable
    /// before SkillEnable, and skipped in startChangeItem when empty.
    /// </summary>
    string m_changeEffectName;

    [SerializeField]
    float m_colliderZposGap = -0.5f;
    /// <summary>
    /// Local pose of the coin being replaced, reused as the spawn pose of its replacement.
    /// </summary>
    Vector3 m_cherryPosition = Vector3.zero;
    Quaternion m_cherryRotation = Quaternion.identity;

    /// <summary>
    /// Hidden in SkillDisable and rescaled in KeepEffectScale; m_changeEffectSizeFree is only
    /// hidden, never rescaled.
    /// </summary>
    Transform m_changeEffect = null;
    Transform m_changeEffectSizeFree = null;

    GameObject m_changeCheck = null;
    BoxCollider m_collierChangeCheck = null;

    /// <summary>
    /// Makes radiusDef get its 10,10,10 default only once, so a later Initialize keeps the z that
    /// setChangeDistance wrote.
    /// </summary>
    bool radiusClose = false;
    Vector3 radiusDef;

    /// <summary>
    /// Coin states that trigger a change; cleared and refilled on every event.
    /// </summary>
    List<Coin.CoinState> listTriggerCoinState = new List<Coin.CoinState>();

    /// <summary>
    /// State of the coin spawned in place of a triggering coin.
    /// </summary>
    Coin.CoinState m_changeCoinState = Coin.CoinState.BlueBerry;
    /// <summary>
    /// Multiplies both the box size and its centre offset; changed through ResetDynamicRadius.
    /// </summary>
    public float zScale = 1.0f;

    #endregion

    #region 全域越

    protected override void Awake()
    {
        base.Awake();
        skillType = SkillType.ChangeBlueBerry;

        // Order matters: ReceiveSkillEnable compares an event's index in this list with
        // m_skillUseIndex.
        listItemEventType.Add(SkillEventManager.SkillEventType.CharPharaohBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharActressChoco);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharPrincessCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharBoardLeonard);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharStewardessJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.InGameBlueBerry);

        listItemEventType.Add(SkillEventManager.SkillEventType.TestChangeSkill);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Initialize()
    {
        base.Initialize();
        // Parenting the checker to this node makes the trigger box move with the player.
        Transform targetEquip = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Magnet);

        m_changeCheck = new GameObject(typeof(ChangeHelpItemSkill).Name);
        m_changeCheck.layer = LayerMask.NameToLayer("Player");
        m_changeCheck.transform.parent = targetEquip;
        m_changeCheck.transform.localPosition = Vector3.zero;
        m_changeCheck.transform.localRotation = Quaternion.Euler(Vector3.zero);

        m_collierChangeCheck = m_changeCheck.AddComponent<BoxCollider>();
        // A trigger only reports overlaps through ColliderEvent, so coins are never pushed by the
        // box.
        m_collierChangeCheck.isTrigger = true;
        if (radiusClose != true)
        {
            radiusDef = new Vector3(10, 10, 10);
            radiusClose = true;
        }
        // Places the box ahead of the node along local z, scaled by zScale and shifted by
        // m_colliderZposGap.
        m_collierChangeCheck.center = new Vector3(0, 0, (radiusDef.z + 5.0f) * zScale / 2 + m_colliderZposGap);
        m_collierChangeCheck.size = radiusDef * zScale;

        // Stays off until SkillEnable, so no coin is changed before an event starts the skill.
        m_collierChangeCheck.enabled = false;

        ColliderEvent changeColEvent = m_changeCheck.AddComponent<ColliderEvent>();
        changeColEvent.AddColliderEvent(onChangeColliderEvent);
    }

    public override void Reset()
    {

    }

    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);

        // Starting this skill switches off DoubleCherrySkill; the FindSkill result is used
        // directly.
        PlayerController.FindSkill(SkillType.DoubleCherrySkill).SkillDisable();
        m_collierChangeCheck.enabled = true;
    }

    public override void SkillDisable()
    {
        base.SkillDisable();

        stopSkillDurSound();

        // Turned off first so no coin is changed while the effects are being hidden.
        m_collierChangeCheck.enabled = false;

        if (m_changeEffect)
        {
            HideEffect(m_changeEffect, 0.0f);
            m_changeEffect = null;
        }

        if (m_changeEffectSizeFree)
        {
            HideEffect(m_changeEffectSizeFree, 0.0f);
            m_changeEffectSizeFree = null;
        }
    }

    public override void CleanUp()
    {
        base.CleanUp();
        m_collierChangeCheck.enabled = false;
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(type, pars);

        // Reads pars[0], so every event reaching here needs at least one parameter, even
        // InGameBlueBerry, which otherwise ignores it.
        if (listItemEventType.IndexOf(type) > m_skillUseIndex)
        {
            CheckOverwrittenSkill(type, SkillEventManager.SkillEventType.InGameBlueBerry, pars[0].fval);
        }

        float time = 0;
        // Cleared so trigger states from a previous event do not carry over.
        listTriggerCoinState.Clear();
        switch (type)
        {
            case SkillEventManager.SkillEventType.CharPharaohBrown:
                time = pars[0].fval;
                // Only this event adds bonus time to the duration.
                time = AddBonusTime(time);
                listTriggerCoinState.Add(Coin.CoinState.Cherry);
                m_changeCoinState = Coin.CoinState.BlueBerry;
                m_changeEffectName = "E_Skill_01_Change";
                // Reach is set before SkillEnable so the collider is resized before it is enabled.
                setChangeDistance(10.0f);
                SkillEnable(time);

                playSkillDurSound(eSoundEffectCharacter.skill_brown_wave, false);
                // Stored so SkillDisable can hide it and giant mode can halve it.
                m_changeEffect = ShowEffect("E_Skill_01_Wave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1);
                break;
            case SkillEventManager.SkillEventType.CharActressChoco:
                time = pars[0].fval;
                listTriggerCoinState.Add(Coin.CoinState.Cherry);
                m_changeCoinState = Coin.CoinState.BlueBerry;
                m_changeEffectName = "E_Skill_01_Heart_Change";
                setChangeDistance(10.0f);
                SkillEnable(time);

                playSkillDurSound(eSoundEffectCharacter.skill_brown_actress_dur, true);
                break;
            case SkillEventManager.SkillEventType.CharPrincessCony:
                time = pars[0].fval;
                listTriggerCoinState.Add(Coin.CoinState.Cherry);
                m_changeCoinState = Coin.CoinState.GoldCoin;
                m_changeEffectName = "E_Skill_02_Crown_Change";
                setChangeDistance(10.0f);
                SkillEnable(time);
                m_changeEffect = ShowEffect("E_Skill_02_CoinWave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1, true);

                playSkillDurSound(eSoundEffectCharacter.skill_cony_princess_dur, true);
                break;
            case SkillEventManager.SkillEventType.CharBoardLeonard:
                time = pars[0].fval;
                listTriggerCoinState.Add(Coin.CoinState.Cherry);
                m_changeCoinState = Coin.CoinState.BlueBerry;
                m_changeEffectName = "E_Skill_04_Music_Change";
                setChangeDistance(15.0f);
                SkillEnable(time);
                // Kept in the separate field so it is hidden on disable but never rescaled.
                m_changeEffectSizeFree = ShowEffect("E_Skill_04_Music_Spin", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), -1);
                break;
            case SkillEventManager.SkillEventType.CharStewardessJessica:
                time = pars[0].fval;
                listTriggerCoinState.Add(Coin.CoinState.Cherry);
                // The only event that also changes gold coins.
                listTriggerCoinState.Add(Coin.CoinState.GoldCoin);
                m_changeCoinState = Coin.CoinState.BlueBerry;
                m_changeEffectName = "E_Skill_Change_Airplane";
                setChangeDistance(15.0f);
                SkillEnable(time);
                break;
            case SkillEventManager.SkillEventType.InGameBlueBerry:
                // Fixed five-second duration; the event parameters are not read in this case.
                time = 5;
                listTriggerCoinState.Add(Coin.CoinState.Cherry);
                m_changeCoinState = Coin.CoinState.BlueBerry;
                m_changeEffectName = "E_Cherry_Change";
                setChangeDistance(15.0f);
                SkillEnable(time);
                break;
        }
    }
    #endregion

    #region Member Methods
    /// <summary>
    /// Only TriggerEnter is handled. Each case fills the list with distinct states, so a coin is
    /// changed at most once per enter.
    /// </summary>
    void onChangeColliderEvent(ColliderEventData data)
    {
        switch (data.eventType)
        {
            case ColliderEventType.TriggerEnter:
                if (data.collider.CompareTag("Coin") == true)
                {
                    Coin coin = data.collider.GetComponent<Coin>();
                    for (int i = 0; i < listTriggerCoinState.Count; ++i)
                    {
                        if (coin.coinState == listTriggerCoinState[i])
                        {
                            startChangeItem(coin);
                        }
                    }
                }
                break;
        }
    }

    void startChangeItem(Coin cherry)
    {
        // Captured before the coin is detached, so the replacement spawns under the same parent.
        Transform targetTr = cherry.transform.parent;

        // Coins that cannot be eaten are left as they are.
        if (!cherry.eatCoinEnable)
            return;

        if (m_skillEventType == SkillEventManager.SkillEventType.TestChangeSkill)
        { 
            TestSkillEffect testSkill = PlayerController.CharCtrl.GetComponent<TestSkillEffect>();
            if (testSkill != null)
            { 
                testSkill.m_ChangeEffectName.Play(cherry.transform.position,cherry.transform.rotation);
            }

            if (testSkill != null && testSkill.randomCoinChange)
            {
                // Random.Range with ints excludes the upper bound, so the cast value is 1, 2 or 3.
                m_changeCoinState = (Coin.CoinState)Random.Range(1, 4);
            }
        }

        m_cherryPosition = cherry.transform.localPosition;
        m_cherryRotation = cherry.transform.localRotation;
        // The controller is saved before it is cleared on the old coin so it can be handed to the
        // replacement.
        MapObjectData tempCoinParentController = cherry.parentController;
        cherry.transform.parent = null;

        cherry.parentController = null;

        cherry.DespawnMySelf();

        Transform myTransform = null;
        // This event picks a random target state for each coin, using the same 1 to 3 range.
        if (m_skillEventType == SkillEventManager.SkillEventType.CharDevilCony)
        {
            m_changeCoinState = (Coin.CoinState)Random.Range(1, 4);
        }

        // A target state not listed here leaves myTransform null: the old coin is despawned and
        // nothing replaces it.
        switch (m_changeCoinState)
        {
            case Coin.CoinState.BlueBerry:
                myTransform = ObjectPoolManager.SpawnObject(SpawnPoolType.CoinPool
                                                            , "O_IT_0001"
                                                            , m_cherryPosition
                                                            , m_cherryRotation
                                                            , targetTr);
                if (m_changeEffectName != string.Empty)
                {
                    // Blue berries and melons use ChangeBlueBerryEffect; gold coins use
                    // ChangeCoinEffect.
                    myTransform.GetComponent<Coin>().ChangeBlueBerryEffect(m_changeEffectName);
                }
                break;
            case Coin.CoinState.GoldCoin:
                myTransform = ObjectPoolManager.SpawnObject(SpawnPoolType.CoinPool
                                                            , "O_IT_0000"
                                                            , m_cherryPosition
                                                            , m_cherryRotation
                                                            , targetTr);
                if (m_changeEffectName != string.Empty)
                {
                    myTransform.GetComponent<Coin>().ChangeCoinEffect(m_changeEffectName);
                }
                break;

            case Coin.CoinState.Melon:
                myTransform = ObjectPoolManager.SpawnObject(SpawnPoolType.CoinPool
                                                            , "O_IT_0002"
                                                            , m_cherryPosition
                                                            , m_cherryRotation
                                                            , targetTr);
                if (m_changeEffectName != string.Empty)
                {
                    myTransform.GetComponent<Coin>().ChangeBlueBerryEffect(m_changeEffectName);
                }
                break;
        }
        if (myTransform != null)
        {
            MapObjectBase mapObjectBase = myTransform.GetComponent<MapObjectBase>();
            if (mapObjectBase != null)
            {
                // The replacement takes over the old coin's controller. When that controller is
                // MapObjectPrefabData, its mapObject is pointed at the new coin as well.
                mapObjectBase.parentController = tempCoinParentController;
                MapObjectPrefabData prefabData = tempCoinParentController as MapObjectPrefabData;
                if (prefabData != null)
                {
                    prefabData.mapObject = mapObjectBase;
                }
            }
        }
    }

    void setChangeDistance(float distance)
    {
        // Only z changes; x and y keep the 10 set in Initialize.
        radiusDef.z = distance;
        SetRadiusForce();
    }

    void SetRadiusForce()
    {
        m_collierChangeCheck.center = new Vector3(0, 0, (radiusDef.z + 5.0f) * zScale / 2 + m_colliderZposGap);
        m_collierChangeCheck.size = radiusDef * zScale;
    }

    /// <summary>
    /// Resizes with the current reach. For example, zScale 2 and reach 15 give size (20, 20, 30)
    /// and centre z (15 + 5) * 2 / 2 - 0.5 = 19.5.
    /// </summary>
    public void ResetDynamicRadius(float ZScale)
    {
        zScale = ZScale;
        SetRadiusForce();
    }

    protected override void KeepEffectScale(bool isGiantMode)
    {
        // In giant mode the wave effect is halved so it keeps its on-screen size; otherwise it
        // goes back to unit scale.
        if (isGiantMode)
        {
            if (m_changeEffect)
            {
                m_changeEffect.localScale = Vector3.one / 2.0f;
            }
        }
        else
        {
            if (m_changeEffect)
            {
                m_changeEffect.localScale = Vector3.one;
            }
        }
    }
    #endregion

}
