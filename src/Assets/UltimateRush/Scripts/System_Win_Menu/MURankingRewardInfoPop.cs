/*
 * Popup that lists the weekly ranking rewards, one text and icon per slot, filled from
 * GameInfoManager.WeekRewards each time it opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class MURankingRewardInfoPop : UEPopup
{
	[SerializeField] private Text[] rewardTexts;
	[SerializeField] private Image[] rewardIcons;
	
	[SerializeField] private Sprite rubySprite;
	[SerializeField] private Sprite coinSprite;
	
	public static void ShowPop(){
		MURankingRewardInfoPop popup = LRUIManager.GetInstantiateComponent<MURankingRewardInfoPop>(UIComponents.MENU_RANKING_REWARD_INFO_POP);
		popup.Show();
	}

	public void OnClickClose () {
		Hide(DEFAULT_TWEEN_DURATION);
	}
	
	public void Show(){
		base.Show(DEFAULT_TWEEN_DURATION);
		SetData();
	}
	
	private void SetData(){
		string updating = LRLocalize.GetText(LRLanguage.TextType.RA_REWARD_UPDATING);
		for(int n = 0; n < rewardTexts.Length; n++){
			// With no rewards loaded or fewer than 7, every slot shows the updating text and its
			// icon is left untouched. Otherwise slot n shows reward n as X plus the amount, with a
			// ruby icon for 110001 and a coin for other ids.
			if(GameInfoManager.WeekRewards == null || GameInfoManager.WeekRewards.Count < 7){
				rewardTexts[n].text = updating;
			}else{
				rewardTexts[n].text = string.Format("X{0:n0}", GameInfoManager.WeekRewards[n].amount);
				rewardIcons[n].sprite = GameInfoManager.WeekRewards[n].itemId == 110001 ? rubySprite : coinSprite;
				rewardIcons[n].SetNativeSize();
			}			
		}
	}
}
