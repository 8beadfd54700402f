/*
 * Shows a reward animation from the player whenever energy is recovered through an NPC kill or a
 * potion, and plays an extra effect when that animation ends. Registration waits until the base
 * Start coroutine has finished.
 */
using UnityEngine;
using System.Collections;

public class IUHUDHPBonusReward : IUHUDRewardBase
{
    [SerializeField]
    private GameObject hpBonusEffect;
    [SerializeField]
    private STweenScale hpBonusTweenScale;

    public override IEnumerator Start()
    {
        // Runs the base Start to completion before listening, so the base setup is done before any
        // reward can be requested.
        yield return StartCoroutine(base.Start());

        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyRecovered, OnEventEnergyRecovered);
    }

    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyRecovered, OnEventEnergyRecovered);
    }

    public override void ShowReward(GameObject instance, Transform startTransform, Transform endTransform = null)
    {
        // The base call receives only the instance and start transform; the end transform is not
        // passed on.
        base.ShowReward(instance, startTransform);

        instance.GetComponent<CanvasGroup>().alpha = 1f;
        instance.GetComponent<STweenRotate>().Begin();

        // The bonus effect stays hidden until OnCompleteRewardAnimation turns it on.
        hpBonusEffect.SetActive(false);
    }

    public override void OnCompleteRewardAnimation(object[] onCompleteParms)
    {
        base.OnCompleteRewardAnimation(onCompleteParms);

        hpBonusEffect.SetActive(true);
        hpBonusTweenScale.Begin();
    }

    public void OnEventEnergyRecovered(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[1] carries the healing type, the same slot the energy gauge reads.
        HealingType healType = (HealingType)pars[1].ival;

        if ( healType == HealingType.NPC_KILL || healType == HealingType.HEAL_POTION )
        {
            // The reward starts from the player's rigidbody transform.
            ShowReward(GetInstance(), PlayerController.RigidbodyTransform);
        }
    }
}
