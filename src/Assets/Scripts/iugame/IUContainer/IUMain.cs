/*
 * Drives the in-game UI by turning game events into HUD and popup actions. Awake mutes sound
 * effects and music and pauses the BGM. Start waits until the EventManager singleton has loaded,
 * publishes this object as the static instance, registers every handler and builds the HUD and
 * boss-result overlay. When the game is over, either the continue popup appears or, after a delay,
 * GameResult is raised and answered here with the popup for the current mode. OnDestroy removes
 * the same handlers.
 */
using System.Collections;
using UnityEngine;

public class IUMain : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start only after the EventManager wait, so reading UIMainCamera before that
    /// throws a NullReferenceException.
    /// </summary>
    private static IUMain instance;

    [SerializeField]
    private Camera uiMainCamera;
    [SerializeField]
    private Transform hudParentTransform;
    /// <summary>
    /// Parent for the boss-result overlay and for the paper effect created on demand.
    /// </summary>
    [SerializeField]
    private Transform overlayTransfrom;
    [SerializeField]
    private Transform popParentTransfrom;

    [SerializeField]
    private GameObject gameHUDPrefab;

    /// <summary>
    /// Created the first time TrapEffectStart arrives and reused for every later trap effect.
    /// </summary>
    private GameObject effectPaperObject;
    private GameObject gameHUDObject;
    private IUHUDBasic hudBasic;
    private IUBossResult bossResult;

    private GameObject gameContinueObject;
    private GameObject gameBossClearObject;
    private GameObject gameTutorialObject;
    private GameObject gameSkillTutorialObject;

    /// <summary>
    /// Runs before Start. The null check lets the scene work when no SoundManager singleton exists.
    /// </summary>
    private void Awake()
    {
        if (GameObjectSingleton<SoundManager>.Instance != null)
        {
            GameObjectSingleton<SoundManager>.Instance.IsEffectPlay = false;
            GameObjectSingleton<SoundManager>.Instance.IsMusicPlay = false;
            GameObjectSingleton<SoundManager>.Instance.PauseBGM();
        }
    }

    /// <summary>
    /// Polls once per frame until EventManager reports Loaded. Only then registers the handlers and
    /// builds the HUD, so hudBasic and bossResult are set before any event that arrives on a later
    /// frame.
    /// </summary>
    private IEnumerator Start()
    {
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }

        instance = this;

        EventManager.RegisterListener(EventManager.EVENTTYPE.GameLoadDone, GameLoadDone);

        EventManager.RegisterListener(EventManager.EVENTTYPE.GameStart, GameStart);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GamePause, GamePause);
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossClearFail, BossClearFail);

        EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, GameOver);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResult, GameResult);
        EventManager.RegisterListener(EventManager.EVENTTYPE.StagemissionReachFinish, StageGameResult);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResultLevelUp, GameResultLevelUp);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResultRankUp, GameResultRankUp);

        EventManager.RegisterListener(EventManager.EVENTTYPE.TrapEffectStart, TrapEffectStart);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirthCountRequest, GameRebirth);

        gameHUDObject = GetInstanceFromPrefab(gameHUDPrefab, hudParentTransform);
        // The boss-result prefab comes from LRUIManager rather than a serialized field, and its
        // IUBossResult component is kept for BossClearFail.
        bossResult = GetInstanceFromPrefab(GameObjectSingleton<LRUIManager>.Instance.GetUIComponent(UIComponents.INGAME_BOSS_RESULT), overlayTransfrom).GetComponent<IUBossResult>();

        hudBasic = gameHUDObject.GetComponent<IUHUDBasic>();
    }

    /// <summary>
    /// Removes the same event and handler pairs that Start registers. Any handler added there needs
    /// a matching removal here.
    /// </summary>
    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameLoadDone, GameLoadDone);

        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameStart, GameStart);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GamePause, GamePause);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossClearFail, BossClearFail);

        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameOver, GameOver);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResult, GameResult);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.StagemissionReachFinish, StageGameResult);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResultLevelUp, GameResultLevelUp);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResultRankUp, GameResultRankUp);

        EventManager.UnregisterListener(EventManager.EVENTTYPE.TrapEffectStart, TrapEffectStart);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirthCountRequest, GameRebirth);
    }

    public static Camera UIMainCamera
    {
        get
        {
            return instance.uiMainCamera;
        }
    }

    private void GameLoadDone(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Any single tutorial flag or tutorial type is enough to set up the tutorial popup.
        if (InGameParameters.IsTutorial
            || InGameParameters.IsPartyTimeTutorial
            || InGameParameters.IsStageTutorial
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_ACTIVE_SKILL)
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TILT_FIRST)
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_SPECIAL_ITEM_MELON)
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_SPECIAL_ITEM_SWITCH)
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_SPECIAL_ITEM_CLOCK)
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_SPECIAL_ITEM_FIREWORK)
            || LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_SPECIAL_ITEM_CANDY)
            )
        {
            IUTutorialPop.SetInit();
        }

        // Stage mission and party time are the two modes that get no toast popup.
        if (InGameParameters.InGameMode != LRInGameMode.INGAME_MODE_STAGEMISSION && InGameParameters.InGameMode != LRInGameMode.INGAME_MODE_PARTYTIME)
        {
            IUToastPop.SetInit();
        }

        // The pause popup is set up in every mode.
        IUPausePop.SetInit();
    }

    private void GameStart(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        hudBasic.PlayStart();
    }

    private void GamePause(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        IUPausePop.ShowPop(0.2f);
    }

    /// <summary>
    /// In stage mission the boss result is ignored. Otherwise pars holds the clear flag at index 0,
    /// the time at 1, the score at 3 and the plunder at 4. Index 2 is not read.
    /// </summary>
    private void BossClearFail(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            return;
        }

        bool isClear = pars[0].bval;
        float time = pars[1].fval;

        float score = pars[3].fval;
        float plunder = pars[4].fval; 

        if (isClear)
        {
            bossResult.ShowClear(score, time, plunder);
        }
        else
        {
            // A time-up result needs none of the values read above.
            bossResult.ShowTimeUp();
        }
    }

    /// <summary>
    /// Expects pars as terminator flag, boss flag and wait time. The continue popup is offered when
    /// a rebirth is allowed and has not been used yet. Otherwise the result follows after waitTime
    /// seconds.
    /// </summary>
    private void GameOver(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        bool isTerminator = pars[0].bval;
        bool isBoss = pars[1].bval;
        float waitTime = pars[2].fval;

        if (InGameParameters.IsCanRebirth() && !InGameParameters.Rebirthed)
        {
            IUContinue.ShowPop(isTerminator, isBoss, waitTime);
        }
        else
        {
            StartCoroutine(GameResultCoroutine(waitTime));
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 GameResult is delayed until
    /// time runs again. GameResult is raised here without parameters.
    /// </summary>
    private IEnumerator GameResultCoroutine(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.GameResult);
    }

    /// <summary>
    /// Modes with no case here show nothing.
    /// </summary>
    private void GameResult(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        switch (InGameParameters.InGameMode)
        {
            case LRInGameMode.INGAME_MODE_NORMAL:
            case LRInGameMode.INGAME_MODE_FREECHARACTER:
            case LRInGameMode.INGAME_MODE_TUTORIAL:
                IUResultPop.ShowPop();

                break;

            case LRInGameMode.INGAME_MODE_PARTYTIME:
                IUPartyTimeResultPop.ShowPop();

                break;

            case LRInGameMode.INGAME_MODE_STAGEMISSION:
                bool isGiveUp = false;
                // Raised from GameResultCoroutine, pars is empty, so isGiveUp stays false. A
                // sender can pass true in pars[0] to report a give-up.
                if (pars != null && pars.Length > 0)
                {
                    isGiveUp = pars[0].bval;
                }

                IUStageResultPop.ShowPop(isGiveUp, true);

                break;
        }
    }

    /// <summary>
    /// Reaching the stage mission's finish shows the same stage popup as GameResult, but with false
    /// as the second argument where GameResult passes true.
    /// </summary>
    private void StageGameResult(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        IUStageResultPop.ShowPop(false, false);
    }

    private void GameResultLevelUp(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // The sender must place a ResGameDataUpdate in pars[0]. Any other object makes the cast
        // throw an InvalidCastException.
        ResGameDataUpdate gameDataUpdate = (ResGameDataUpdate)pars[0].oval;

        IUResultLevelUpPop.ShowPop(gameDataUpdate, null);
    }

    private void GameResultRankUp(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        ResGameDataUpdate gameDataUpdate = (ResGameDataUpdate)pars[0].oval;

        IUResultRankUpPop.ShowPop(gameDataUpdate, null);
    }

    private void GameRebirth(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // A terminator rebirth skips the countdown popup.
        bool isTerminator = pars[0].bval;

        if (!isTerminator)
        {
            IUCount.ShowPop(IUCount.CountType.NONE);
        }
    }

    private void TrapEffectStart(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        if (effectPaperObject == null)
        {
            effectPaperObject = GetInstanceFromPrefab(GameObjectSingleton<LRUIManager>.Instance.GetUIComponent(UIComponents.INGAME_EFFECT_PAPER), overlayTransfrom);
        }

        // GetComponent runs on each trigger, and Play restarts the effect on the same instance.
        effectPaperObject.GetComponent<IUHUDPaperEffect>().Play();
    }

    private GameObject GetInstanceFromPrefab(GameObject prefab, Transform parent)
    {
        // Instantiated without a parent and then reparented, so the local position and scale are
        // reset afterwards.
        GameObject go = MonoBehaviour.Instantiate(prefab) as GameObject;

        RectTransform rt = go.GetComponent<RectTransform>();
        if (rt != null)
        {
            rt.SetParent(parent);
            rt.localPosition = Vector3.zero;
            rt.localScale = Vector3.one;
            // Zero offsets make the rect's edges sit exactly on its anchors. With stretched
            // anchors, the UI element fills its parent.
            rt.offsetMax = Vector2.zero;
            rt.offsetMin = Vector2.zero;
        }
        else
        {
            // Objects without a RectTransform get their position and scale reset, but keep their
            // rotation.
            go.transform.SetParent(parent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }

        return go;
    }
}
