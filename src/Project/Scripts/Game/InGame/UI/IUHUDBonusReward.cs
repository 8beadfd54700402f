/*
 * Shows bonus letter rewards on the HUD, built on IUHUDRewardBase, whose Start, ShowReward,
 * GetInstance, instanceList and OnCompleteRewardAnimation it uses. A CatchBonus index below 5
 * sends that one letter, and a larger value sends letters 0 through value-1, with only the last
 * checking completion. When a checked letter's fade ends, a sound plays, and if the set is
 * complete the slot animators return to Idle two seconds later. GameResult cancels that and hides
 * all instances.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class IUHUDBonusReward : IUHUDRewardBase
{
    [SerializeField] private Sprite[] bonusSprites;
    [SerializeField] private RectTransform[] bonusTransforms;

    public override IEnumerator Start()
    {
        // Base startup finishes before these listeners are registered.
        yield return StartCoroutine(base.Start());
        EventManager.RegisterListener(EventManager.EVENTTYPE.CatchBonus, new EventManager.EventDelegate(CatchBonus));
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResult, new EventManager.EventDelegate(OnGameResult));
    }

    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchBonus, new EventManager.EventDelegate(CatchBonus));
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResult, new EventManager.EventDelegate(OnGameResult));
    }

    /// <summary>
    /// spriteIndex indexes both bonusTransforms and bonusSprites, so it must be valid for both. The
    /// player transform is passed as the start and the slot as the target, and the instance fades 1
    /// to 0 while shrinking from 4x to 1x.
    /// </summary>
    public void ShowReward(GameObject instance, Transform startTransform,int spriteIndex, bool isCheckComplete)
    {
        base.ShowReward(instance, startTransform, bonusTransforms[spriteIndex].transform);
        instance.GetComponent<CanvasGroup>().alpha = 1.0f;
        instance.GetComponent<Image>().sprite = bonusSprites[spriteIndex];
        instance.GetComponentInChildren<Image>().SetNativeSize();
        instance.GetComponent<STweenAlpha>().Begin(1.0f, 0.0f, SimpleTweener.EasingType.LinearEasing);
        instance.GetComponent<STweenScale>().Begin(Vector3.one * 4.0f, Vector3.one, SimpleTweener.EasingType.LinearEasing);
        instance.GetComponent<STweenRotate>().Begin();

        if (isCheckComplete)
        {
            // Assigning OnComplete replaces any handler left on this tween by an earlier call.
            instance.GetComponent<STweenAlpha>().OnComplete = delegate(object[] onCompleteParms)
            {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_item_sallybonus));
                if (InGameParameters.isSallyComplete())
                {
                    StartCoroutine(EndRewardMoveAnimation());
                }
            };
        }
    }
    
    /// <summary>
    /// Expects onCompleteParms[0] to be the reward GameObject; its parent's animator receives
    /// "Open".
    /// </summary>
    public override void OnCompleteRewardAnimation(object[] onCompleteParms)
    {
        base.OnCompleteRewardAnimation(onCompleteParms);
        GameObject instance = onCompleteParms[0] as GameObject;
        instance.transform.parent.GetComponent<Animator>().SetTrigger("Open");
    }

    private void CatchBonus(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
       int spriteIndex = pars[0].ival;
       // Example: 7 sends letters 0 through 6, and only letter 6 checks completion.
       if (spriteIndex < 5)
       {
           ShowReward(GetInstance(), PlayerController.RigidbodyTransform, spriteIndex, true);
       }
       else
       {
           for (int index = 0; index < spriteIndex; index++)
           {
               ShowReward(GetInstance(), PlayerController.RigidbodyTransform, index, (index == (spriteIndex - 1)));
           }
       } 
    }

    private void OnGameResult(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Also cancels a pending EndRewardMoveAnimation, so the slots are not reset after the
        // result appears.
        StopAllCoroutines();
        if (instanceList != null)
        {
            for (int index = 0; index < instanceList.Count; index++)
            {
                instanceList[index].SetActive(false);
            }
        }
    }

    private IEnumerator EndRewardMoveAnimation()
    {
        yield return new WaitForSeconds(2.0f);
        ResetSallyBonusAlphabet();
    }

    private void ResetSallyBonusAlphabet()
    {
        // Only layer 0 is checked, and only animators not already in Idle get the trigger.
        for (int index = 0; index < bonusTransforms.Length; index++)
        {
            Animator anim = bonusTransforms[index].gameObject.GetComponent<Animator>();
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
            {
                bonusTransforms[index].gameObject.GetComponent<Animator>().SetTrigger("Idle");
            }
        }
    }
}
