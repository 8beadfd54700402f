/*
 * Each SkillItemEquip event flies a pooled icon from the player's rigidbody transform to the HUD
 * target. The sprite is chosen by matching the event's skill type against the inspector table.
 * Besides the base movement it fades and scales the icon in and replays tweens on a shared text
 * image. On arrival the base deactivates the icon and this class sets its alpha to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IUHUDSkillBoostBonus : IUHUDRewardBase
{
    #region Inspector

    [SerializeField]
    private GameObject boostBonusTextImage;

    [SerializeField]
    private SkillImage[] skillSprites;

    #endregion

    #region Public

    /// <summary>
    /// GetSkillSprite casts these values to SkillEventManager.SkillEventType, so each must equal
    /// the numeric value of the matching event type.
    /// </summary>
    public enum BoostSkill
    {
        FeverRun = 102,
        Magnet = 101,
        Shield = 103,
        Giant = 100,
        DoubleCherry = 104,
        BlueBerry = 106,
    }

    /// <summary>
    /// Inspector table entry pairing a boost type with the sprite shown for it.
    /// </summary>
    [System.Serializable]
    public struct SkillImage
    {
        public BoostSkill type;
        public Sprite sprite;

    }

    #endregion

    public override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
        EventManager.RegisterListener(EventManager.EVENTTYPE.SkillItemEquip, OnEventGetBoostItem);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillItemEquip, OnEventGetBoostItem);
    }

    /// <summary>
    /// A separate overload, not an override, that also sets the sprite; the event handler calls it
    /// with the inspector's endTransform.
    /// </summary>
    public void ShowReward(GameObject instance, Transform startTransform, Transform endTransform, Sprite sprite)
    {
        base.ShowReward(instance, startTransform, endTransform);

        var image = instance.GetComponent<UnityEngine.UI.Image>();
        image.sprite = sprite;
        image.SetNativeSize();
        // Restores the alpha that OnCompleteRewardAnimation set to zero on a reused instance.
        instance.GetComponent<CanvasGroup>().alpha = 1f;
        instance.GetComponent<STweenScale>().Begin();
        instance.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
        // The text image is a single shared object, so each reward restarts its tweens.
        boostBonusTextImage.GetComponent<STweenAlpha>().Begin();
        boostBonusTextImage.GetComponent<STweenScale>().Begin();
        boostBonusTextImage.GetComponent<STweenPosition>().Begin();
    }

    public override void OnCompleteRewardAnimation(object[] onCompleteParms)
    {
        base.OnCompleteRewardAnimation(onCompleteParms);
        GameObject instance = onCompleteParms[0] as GameObject;
        // Leaves the pooled icon invisible until its next ShowReward.
        instance.GetComponent<CanvasGroup>().alpha = 0f;
    }

    void OnEventGetBoostItem(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        Sprite sprite = null;
        GetSkillSprite((SkillEventManager.SkillEventType)pars[0].ival, out sprite);
        ShowReward(GetInstance(), PlayerController.RigidbodyTransform, endTransform, sprite);
    }

    /// <summary>
    /// Linear search that returns the first matching sprite; a null table or no match leaves sprite
    /// null.
    /// </summary>
    void GetSkillSprite(SkillEventManager.SkillEventType eventType, out Sprite sprite)
    {
        sprite = null;
        if (skillSprites == null)
        {
            return;
        }
        foreach (SkillImage sd in skillSprites)
        {
            if (eventType == (SkillEventManager.SkillEventType)sd.type)
            {
                sprite = sd.sprite;
                return;
            }
        }
    }

}
