/*
 * One row in the episode mission list, drawn from an LREpisodeMission. Setting Mission redraws the
 * row, and a null mission hides it. Claiming the reward sends the request to the server, then
 * shows a trophy popup or a rewards popup. After that popup, the row swaps to the mission at the
 * same Index in the returned theme. The swap plays an effect while input is blocked, then redraws
 * or hides the row. It then asks the parent MUEpisodeMissionPop to recheck its list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MUEpisodeMissionItem : MonoBehaviour
{
	[SerializeField]
	private Image backgroundNormal;
	[SerializeField]
	private Image backgroundDone;
	[SerializeField]
	private Image icon;
	[SerializeField]
	private Text descText;
	[SerializeField]
	private Text highestText;
	[SerializeField]
	private GameObject getButtonNormal;
	[SerializeField]
	private GameObject getButtonDimed;
	[SerializeField]
	private GameObject[] rewardPanels;
	[SerializeField]
	private Image[] rewardIcons;
	[SerializeField]
	private Text[] rewardCountTexts;
	[SerializeField]
	private GameObject changeEffectObject;

	private LREpisodeMission mission;
	private int index;
	private Sprite iconSprite;
	private bool isUpdated;

	/// <summary>
	/// Assigning a mission redraws the row at once; ChangeMission sets the field directly so the
	/// redraw waits for the effect.
	/// </summary>
	public LREpisodeMission Mission{get{return mission;} set{mission = value; SetData();}}
	/// <summary>
	/// Position of this row in the theme's mission list, used to pick the replacement mission from
	/// the server response.
	/// </summary>
	public int Index{get{return index;} set{index = value;}}

	public void OnClickRecive(){
		CommonDebugLog.Log("GetEpisodeMissionReward " + mission.missionId);
		
		LRServerAPI.GetEpisodeMissionReward(mission.themeId, mission.missionId, resp => 
		                                    {
			// In the trophy branch, currency and theme are applied at once and only the mission
			// swap waits for the popup to close. In the other branch, every update waits and each
			// one runs only if its part of the response is present.
			if (IsTrophyRewardMission()) {
				GameInfoManager.SetCurrency(resp.currency, LRG_MONEY_MRSN.G_QUEST_REWARD, LRG_MONEY_MRSN.NONE, mission.ToString());
				GameInfoManager.SetTheme(resp.theme);

				MUCommonRewardTrophyPop.ShowPop()
					.SetOnCompleteHide(delegate {
					ChangeMission(resp.theme.missions[index]);
				});
			} else {
				MUCommonRewardsPop.ShowPop(mission.rewards)
					.SetOnCompleteHide(delegate {
					if(resp.exp != null)
					{
						GameInfoManager.SetExp(resp.exp);
					}
					if(resp.currency != null)
					{
						GameInfoManager.SetCurrency(resp.currency, LRG_MONEY_MRSN.G_QUEST_REWARD, LRG_MONEY_MRSN.NONE, mission.ToString());
					}
					if(resp.theme != null)
					{
						GameInfoManager.SetTheme(resp.theme);
						// The row swaps only when a theme came back; otherwise it keeps showing
						// the claimed mission.
						ChangeMission(resp.theme.missions[index]);
					}
				});
			}
		});
	}

	private void ChangeMission(LREpisodeMission mission){
		CommonDebugLog.Log("ChangeMission");
		this.mission = mission;
		StartCoroutine(PlayChangeMission());
	}

	/// <summary>
	/// The timing is 0.3s of effect before the change and 0.7s after it, about 1s in all with input
	/// blocked. A null replacement fades the row to alpha 0 first and deactivates it only after
	/// CheckList, so the list is rechecked while the row still exists.
	/// </summary>
	private IEnumerator PlayChangeMission()
	{
		MUCommonEventBlockPop.ShowPop();
		changeEffectObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		
		if(mission != null)
		{
			SetData();
			yield return new WaitForSeconds(0.7f);
			
			MUCommonEventBlockPop.HidePop();
			changeEffectObject.SetActive(false);
			GetComponentInParent<MUEpisodeMissionPop>().CheckList();
		}
		else
		{
			GetComponent<CanvasGroup>().alpha = 0;
			yield return new WaitForSeconds(0.7f);
			
			MUCommonEventBlockPop.HidePop();
			changeEffectObject.SetActive(false);
			GetComponentInParent<MUEpisodeMissionPop>().CheckList();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Any exception thrown while drawing is caught and its message is shown as a 1.5-second toast.
	/// </summary>
	private void SetData(){
		try {
			if(mission == null)
			{
				gameObject.SetActive(false);
			}
			else
			{
				gameObject.SetActive(true);
				
				icon.sprite = MUMissionSpriteManager.GetSprite(mission.category);
				icon.SetNativeSize();

				// The description is a format string whose {0} receives maxPoint, so "Score {0}"
				// with 5000 becomes "Score 5,000".
				descText.text = string.Format(mission.desc, mission.maxPoint.ToString("n0"));
				
				// For example, a point of 1200 and a maxPoint of 3000 give "<label> :
				// 1,200/3,000".
				highestText.text = string.Format("{0} : {1:n0}/{2:n0}", LRLocalize.GetText(LRLanguage.TextType.TP_HIGHTEST_SCORE), mission.point, mission.maxPoint);
				
				backgroundNormal.enabled = !mission.complete;
				backgroundDone.enabled = mission.complete;
				getButtonNormal.SetActive(mission.complete);
				getButtonDimed.SetActive(!mission.complete);
				
				// All panels are hidden first, so a reused row shows no rewards left over from an
				// earlier mission.
				foreach(var reward in rewardPanels)
				{
					reward.SetActive(false);
				}

				// Panels are matched to rewards by index. A reward that is skipped leaves its slot
				// hidden, and later rewards keep their own slots.
				for (int i = 0; i < mission.rewards.Count; i++)
				{
					LRReward reward = mission.rewards[i];
					if (reward.category == ItemCategory.EXP || reward.itemId != 0) {		//itemId 가 필요없는건 EXP일때.
						rewardPanels[i].SetActive(true);
						rewardIcons[i].sprite = GetRewardImage(reward);
						rewardIcons[i].SetNativeSize();
						rewardCountTexts[i].text = string.Format("+{0}", mission.rewards[i].amount.ToString("n0"));
					}
				}
			}
		} catch (System.Exception e) {
			MUCommonToast.ShowToast(e.Message, 1.5f);
		}
	}

	/// <summary>
	/// The CHARACTER category and any category not listed return null.
	/// </summary>
	private Sprite GetRewardImage(LRReward reward)
	{
		Sprite sprite = null;

		switch (reward.category) {
		case ItemCategory.CHARACTER:
			break;
		case ItemCategory.CURRENCY:
		case ItemCategory.TICKET:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Quest, reward);
			break;
		case ItemCategory.EFFECT:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Boost, reward);
			break;
		case ItemCategory.MATERIAL:
			sprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
			break;
		case ItemCategory.EXP:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Quest, reward);
			break;
		}
		return sprite;
	}

	private bool IsTrophyRewardMission()
	{
		// A mission counts as a trophy mission only when it has exactly one reward and that
		// reward's itemId is the fixed id.
		return mission.rewards.Count == 1 && mission.rewards[0].itemId == 112000;
	}
}
