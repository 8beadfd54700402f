/*
 * Flies a bonus star from a world position to the HUD each time the BossStarPoint event fires,
 * reading that position from the event's second parameter. On top of the base flight it fades,
 * spins and scales the star and plays its tail particles. When the flight ends it plays the
 * completion particles for half a second before deactivating the star, which returns it to the
 * pool.
 */
using System.Collections;
using UnityEngine;

public class IUHUDSallyBonusReward : IUHUDRewardBase
{
    public override IEnumerator Start()
    {
        // Waits for the base setup so the pool exists before any BossStarPoint event can call
        // GetInstance.
        yield return StartCoroutine(base.Start());
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossStarPoint, OnGetBossBonusPoint);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossStarPoint, OnGetBossBonusPoint);
    }

    public override void ShowReward(GameObject instance, Vector3 startPosition, Transform endTransform = null)
    {
        // The endTransform argument is not passed on, so the base class's default target is always
        // used.
        base.ShowReward(instance, startPosition);
        instance.GetComponent<STweenAlpha>().Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
        instance.GetComponent<STweenRotate>().Begin();
        instance.GetComponent<STweenScale>().Begin();
        instance.GetComponent<IUHUDSallyBonusRewardStar>().ShowTailEffect();
    }

    public override void OnCompleteRewardAnimation(object[] onCompleteParms)
    {
        var instance = onCompleteParms[0] as GameObject;
        StartCoroutine(PlayCompleteEffect(instance));
    }

    IEnumerator PlayCompleteEffect(GameObject instance)
    {
        instance.GetComponent<IUHUDSallyBonusRewardStar>().ShowCompleteParticle();
        // The star stays active for half a second so the completion particles are visible before
        // the instance goes back to the pool.
        yield return new WaitForSeconds(0.5f);
        instance.SetActive(false);
    }

    void OnGetBossBonusPoint(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        var startPosition = pars[1].vec3;
        ShowReward(GetInstance(), startPosition);
    }
}
