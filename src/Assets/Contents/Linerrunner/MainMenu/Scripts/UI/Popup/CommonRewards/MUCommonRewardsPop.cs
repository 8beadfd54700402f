/*
 * Shows a popup listing earned rewards, one panel per reward with an icon and a "+amount" label.
 * ShowPop instantiates the popup and calls Show, which stores the list, starts the show tween and
 * fills the panels through SetData. When the show tween completes, the paper particle effect plays
 * and a cheer sound is triggered. The three serialized arrays are parallel: index i of each
 * belongs to the i-th reward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUCommonRewardsPop : UEPopup
{
	private const float TWEEN_DURATION = 0.3f;

    [SerializeField]
    public ParticleSystem paperEffect;

	[SerializeField]
	public GameObject[] rewardPanels;
	[SerializeField]
	public Text[] rewardCountTexts;
	[SerializeField]
	public Image[] rewardIcons;

	private List<LRReward> rewards;

	public static UEPopup ShowPop(List<LRReward> rewards)
	{
		var pop = LRUIManager.GetInstantiateComponent<MUCommonRewardsPop>(UIComponents.MENU_CM_REWARDS_POP);
		pop.Show(rewards);

		return pop;
	}

    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(null);

        paperEffect.Play(true);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_v_cheer));
    }

	public void Show(List<LRReward> rewards)
	{
		this.rewards = rewards;

		base.Show (TWEEN_DURATION, true);

		SetData();
	}

	public void Hide()
	{
		base.Hide(TWEEN_DURATION, true);
	}

	public void OnClickDay()
	{
		Hide();
	}

	private void SetData()
	{
		// Every panel is hidden first, so slots beyond the current reward count stay hidden when
		// the popup is reused with fewer rewards.
		foreach(var rewardPanel in rewardPanels)
		{
			rewardPanel.SetActive(false);
		}

		// Each reward index is used directly in rewardPanels, rewardIcons and rewardCountTexts, so
		// each array needs at least rewards.Count entries.
		for(int i = 0; i < rewards.Count; i++)
		{
			var reward = rewards[i];
			rewardPanels[i].SetActive(true);
			rewardIcons[i].overrideSprite = GetRewardImage(reward);
			rewardIcons[i].SetNativeSize();
			// The "n0" format adds group separators and drops decimals, so an amount of 1500 shows
			// as "+1,500" under an English culture.
			rewardCountTexts[i].text = string.Format("+{0}", rewards[i].amount.ToString("n0"));
		}
	}

	/// <summary>
	/// CHARACTER rewards and any category not listed return null, which clears the icon's
	/// overrideSprite.
	/// </summary>
	private Sprite GetRewardImage (LRReward reward) 
	{
		Sprite sprite = null;

		switch (reward.category)
		{
		case ItemCategory.CHARACTER:
			break;
	
		case ItemCategory.CURRENCY:
		case ItemCategory.TICKET:
		case ItemCategory.EXP:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Quest, reward);
			break;

		case ItemCategory.EFFECT:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Boost, reward);
			break;

		case ItemCategory.MATERIAL:
			sprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
			break;
		}

		return sprite;
	}
}
