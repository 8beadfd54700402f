/*
 * Popup with last week's ranking result. It asks the server for the weekly rank reward, opens only
 * when the response arrives, and then fills in rank, period and reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class MURankingResultPop : UEPopup {
	[SerializeField]
	private Text rankText;
	[SerializeField]
	private Text termText;
	
	[SerializeField]
	private GameObject rubyRewardObject;
	[SerializeField]
	private Text rubyRewardAmountText;

	[SerializeField]
	private GameObject coinRewardObject;
	[SerializeField]
	private Text coinRewardAmountText;

	public static UEPopup ShowPop () {
		MURankingResultPop popup = LRUIManager.GetInstantiateComponent<MURankingResultPop>(UIComponents.MENU_RANKING_RESULT_POP);
		popup.Show();
		return popup;
	}
	
	public void OnClickClose () {
		Hide(DEFAULT_TWEEN_DURATION);
	}
	
	public void Show(){		
		// The open tween starts inside the callback, so the popup stays unseen until the server
		// answers.
		LRServerAPI.GetWeeklyRankReward ((resp) => {
			base.Show(DEFAULT_TWEEN_DURATION);
			SetData(resp);
		});
	}
	
	private void SetData(ResPrevWeekReward weekReward){

		rankText.text = weekReward.rank.ToString();
		termText.text = StringUtil.GetTermText(weekReward.start, weekReward.end, false, false);
		
		// Item id 110001 goes to the ruby row and any other id to the coin row; the unused row is
		// hidden and its text cleared. With n0, 12000 shows as 12,000 in an English culture.
		if(weekReward.reward.itemId == 110001){
			rubyRewardObject.SetActive(true);
			rubyRewardAmountText.text = weekReward.reward.amount.ToString("n0");
			
			coinRewardObject.SetActive(false);
			coinRewardAmountText.text = string.Empty;
		}else{
			rubyRewardObject.SetActive(false);
			rubyRewardAmountText.text = string.Empty;
			
			coinRewardObject.SetActive(true);
			coinRewardAmountText.text = weekReward.reward.amount.ToString("n0");
		}
		
	}
}
