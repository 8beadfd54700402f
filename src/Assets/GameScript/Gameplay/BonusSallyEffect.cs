/*
 * Plays a one-off bonus sequence when a catch-bonus event arrives and the sally bonus is complete.
 * Start waits for the event manager, then subscribes to two events, and OnDestroy unsubscribes
 * them. The sequence plays a sound, shows the effect and raises GameBossSally, then shows a toast,
 * hides the effect and clears the sally items. A game-result event halts the sequence at whatever
 * step it has reached.
 */
using UnityEngine;
using System.Collections;

public class BonusSallyEffect : MonoBehaviour
{
    [SerializeField]
    private GameObject bonusCompleteEffect;

    /// <summary>
    /// Set for the whole sequence, including its final 3-second tail, so repeated catch events
    /// cannot start a second run.
    /// </summary>
    private bool isActiveAnimation = false;

    /// <summary>
    /// Polls once per frame until the event manager singleton reports Loaded, so registering never
    /// happens against an unloaded manager.
    /// </summary>
    IEnumerator Start()
    {
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }

        EventManager.RegisterListener(EventManager.EVENTTYPE.CatchBonus, CheckSallyComplete);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResult, OnGameResult);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchBonus, CheckSallyComplete);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResult, OnGameResult);
    }

    void CheckSallyComplete(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Both conditions must hold, so catches after completion but during a running sequence are
        // ignored.
        if (InGameParameters.isSallyComplete() && !isActiveAnimation)
        {
            StartCoroutine(StartBonusMode());
        }
    }

    void OnGameResult(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// The delays 0.7 + 0.47 + 2.55 + 3 give about 6.72 seconds from start until isActiveAnimation
    /// is cleared.
    /// </summary>
    IEnumerator StartBonusMode()
    {
        isActiveAnimation = true;
        yield return new WaitForSeconds(0.7f);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_sallybonus_get_all));
        yield return new WaitForSeconds(0.47f);
        
        // GameBossSally is raised at the moment the effect becomes visible, about 1.17 seconds
        // after the catch.
        bonusCompleteEffect.SetActive(true);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.GameBossSally);

        yield return new WaitForSeconds(2.55f);
        IUToastPop.ShowPop(LRLanguage.TextType.INGAME_MSG_BOSS_ATTACK, 1.5f);

        bonusCompleteEffect.SetActive(false);
        // The items are cleared only after the effect is hidden, so isSallyComplete stays true
        // until this point.
        InGameParameters.ClearSallyItem();

        yield return new WaitForSeconds(3f);
        isActiveAnimation = false;
    }
}
