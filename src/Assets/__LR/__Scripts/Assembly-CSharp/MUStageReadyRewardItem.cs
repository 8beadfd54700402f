/*
 * Shows one stage reward as an amount and an icon. Assigning Reward redraws both, and the reward's
 * category picks the icon sprite and scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUStageReadyRewardItem : MonoBehaviour
{
    [SerializeField]
    private Image symbolImage;
    [SerializeField]
    private Text amountText;

    private LRReward reward;

    public LRReward Reward
    {
        set
        {
            this.reward = value;
            SetData();
        }
    }

    private void SetData()
    {
        // Expects a non-null reward; the amount gets group separators, e.g. 1500 as 1,500 under an
        // English culture.
        amountText.text = reward.amount.ToString("n0");
        SetRewardIcon(symbolImage, reward);
    }

    private void SetRewardIcon(Image icon, LRReward reward)
    {
        // CHARACTER, and any category not listed, leave the sprite and scale as they were.
        // SetNativeSize still runs for every category.
        switch (reward.category)
        {
            case ItemCategory.CHARACTER:
                break;
            case ItemCategory.TICKET:
                icon.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Common, reward, string.Empty);
                // Per-category scales shrink the native-size sprite: 0.7 for tickets, 1 for
                // currency, 0.8 for effects, 0.35 for materials.
                icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                break;
            case ItemCategory.CURRENCY:

                icon.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Common, reward);
                icon.transform.localScale = new Vector3(1, 1, 1);
                break;
            case ItemCategory.EFFECT:
                icon.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Boost, reward);
                icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;
            case ItemCategory.MATERIAL:
                icon.overrideSprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
                icon.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
                break;
        }
        icon.SetNativeSize();
    }
}
