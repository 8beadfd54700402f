/*
 * Displays one gift box reward. Setting GiftReward stores it and fills an icon plus a line made of
 * the reward name, the amount in n0 format and the localized get word. The icon source and scale
 * depend on the reward category. Currency, ticket and effect use Mail reward sprites at full
 * scale. Material uses material sprites at 0.6 scale. Character, and any category not listed,
 * leaves the previous sprite and scale in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUGiftPointReceive : MonoBehaviour
{

    [SerializeField]
    private Image symbolImage;

    [SerializeField]
    private Text giftText;

    private LRReward reward;

    public LRReward GiftReward
    {
        set
        {
            reward = value;
            SetData();
        }
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        // Icon
        SetRewardIcon();

        // Desc
        giftText.text = string.Format("{0} x{1} {2}", StringUtil.GetRewardName(reward), reward.amount.ToString("n0"), LRLocalize.GetText(LRLanguage.TextType.ACTION_GET));
    }

    /// <summary>
    /// 보상 아이콘 세팅
    /// </summary>
    private void SetRewardIcon()
    {
        // A category with no case keeps the image's previous sprite and scale, but SetNativeSize
        // below still resizes it.
        switch (reward.category)
        {
            case ItemCategory.CHARACTER:
                break;
            case ItemCategory.CURRENCY:
            case ItemCategory.TICKET:
                symbolImage.sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Mail, reward.itemId);
                symbolImage.transform.localScale = Vector3.one;
                break;
            case ItemCategory.EFFECT:
                symbolImage.sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Mail, reward.itemId);
                symbolImage.transform.localScale = Vector3.one;
                break;
            case ItemCategory.MATERIAL:
                symbolImage.sprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
                // Material sprites are drawn smaller than the full-scale reward sprites.
                symbolImage.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                break;
        }

        symbolImage.SetNativeSize();
    }
}
