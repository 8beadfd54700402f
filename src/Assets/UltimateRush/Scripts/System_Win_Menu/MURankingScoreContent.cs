/*
 * Score ranking tab. Start skips guests, runs the ranking tutorial check, and uses the cached
 * GameInfoManager.ScoreRanking, or fetches it when it is empty, before binding one row per entry.
 * A coroutine then scrolls the player's own row into view and only then makes the list visible.
 * UpdateData and SetSentShowTime change the shared cached entries in place and redraw all rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MURankingScoreContent : MonoBehaviour {
	[SerializeField] private Text rewardLeftTimeText;
	[SerializeField] private UEListContainer listContainer;
	[SerializeField] private GameObject rewardInfoButtonObject;
	
	private LRThemeNo themeNo;
	
	void Start () {
		if(GameInfoManager.IsGuestLogin)
			return;
		
		LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_RANKING_POP);
		
		// The cache is reused when present. Otherwise old rows are cleared and the list hidden
		// while the request runs.
		if(GameInfoManager.ScoreRanking == null || GameInfoManager.ScoreRanking.Count == 0){
			ClearList();
			
			LRServerAPI.GetRankList((int)themeNo, true, (resp) =>{
				GameInfoManager.ScoreRanking = resp.rankingList;
				InitList();
			});
		}else
			InitList();
	}
	
	void OnEnable () {
		listContainer.ParentScrollRect.StopMovement();
		listContainer.RefreshAll();
	}

	public void OnClickRewardInfo () {
	    MURankingRewardInfoPop.ShowPop();
	}

	public void UpdateData (string memberNo, long registTime, long sentShowTime) {
		// Needs ScoreRanking to be loaded. Only the first entry with this memberNo is changed, and
		// the trophy entry gets the same times when that list exists.
		for(int n = GameInfoManager.ScoreRanking.Count, i = 0; i < n; i++){
			if(GameInfoManager.ScoreRanking[i].memberNo.Equals(memberNo)){
				GameInfoManager.ScoreRanking[i].registTime = registTime;
				GameInfoManager.ScoreRanking[i].sentShowTime = sentShowTime;
				break;
			}
		}
		
		if(GameInfoManager.TrophyRanking != null){
			LRGameRanking trophyRank = GameInfoManager.TrophyRanking.Find((LRGameRanking rank) => {
				return rank.memberNo.Equals(memberNo);
			});
			
			if(trophyRank != null){
				trophyRank.registTime = registTime;
				trophyRank.sentShowTime = sentShowTime;
			}
		}
			
		listContainer.RefreshAll();
	}

	public void SetSentShowTime (string memberNo, long sentShowTime) {
		for(int n = GameInfoManager.ScoreRanking.Count, i = 0; i < n; i++){
			if(GameInfoManager.ScoreRanking[i].memberNo.Equals(memberNo)){
				GameInfoManager.ScoreRanking[i].sentShowTime = sentShowTime;
				break;
			}
		}
		
		listContainer.RefreshAll();
	}

	public UEListContainer ListContainer {
		get {
			return listContainer;
		}
	}
	
	private int lastSecond;

	
	private void UpdateTime(){
		if(GameInfoManager.ScoreRanking != null &&
		   GameInfoManager.ScoreRanking.Count >= LRGameRanking.MIN_REWARD_COUNT){
			if(GameInfoManager.WeekRewardEndTime > GameInfoManager.CurrentMillis.Millis){
					string leftTimeText = StringUtil.GetLeftTimeText(GameInfoManager.WeekRewardEndTime);
					rewardLeftTimeText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.RA_REWARD_LEFT_GUIDE), leftTimeText);
			}else{
				rewardLeftTimeText.text = LRLocalize.GetText(LRLanguage.TextType.RA_REWARD_UPDATING);
			}
		}else{
			rewardLeftTimeText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.RA_NEED_FRIEND), LRGameRanking.MIN_REWARD_COUNT);
			rewardInfoButtonObject.SetActive(false);
		}
	}
	
	private void InitList () {
		listContainer.InitListData(GameInfoManager.ScoreRanking.Count, (int index, GameObject item) => {
			item.GetComponent<MURankingScoreItem>().RankingFriend = GameInfoManager.ScoreRanking[index];
		});

		StartCoroutine (AdjustListPosY ());
	}
	
	void ClearList(){					
		listContainer.Alpha = 0;

		int childs = listContainer.transform.childCount;			
		if (childs > 0) {
			for (int i = 0; i < childs; i++) {
				Destroy (listContainer.transform.GetChild (i).gameObject);
			}
			listContainer.transform.DetachChildren();
		}
	}

	IEnumerator AdjustListPosY () {
		// Waits one fixed update so the layout is settled before sizes are read.
		yield return new WaitForFixedUpdate ();
		// Scrolling is adjusted only when there are more entries than the scroll limit; shorter
		// lists are simply shown.
		if (listContainer.ScrollLimitCount < GameInfoManager.ScoreRanking.Count) {
			int myIndex = GetMyIndex ();
			float visualHeight = listContainer.ParentScrollRect.GetComponent<RectTransform> ().rect.height;
			float cellHeight = listContainer.CelllHeight;
			int visibleCount = (int)(visualHeight / cellHeight);

			// With 10 visible rows: an index within the last 10 rows jumps to the bottom, and an
			// index under 10 jumps to the top. Otherwise, index 25 with cell height 100 gives posY
			// = 100 × (25 − 5 + 1) = 2100, which puts the row near the middle.
			if (listContainer.Count - myIndex < visibleCount) {
				listContainer.ParentScrollRect.verticalNormalizedPosition = 0;
			} else if (myIndex < visibleCount) {
				listContainer.ParentScrollRect.verticalNormalizedPosition = 1;
			} else {
				float posY = cellHeight * ((myIndex) - (visibleCount / 2) + 1);
				listContainer.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, posY);
			}
			yield return new WaitForFixedUpdate ();
			listContainer.RefreshAll();
		}
		listContainer.Alpha = 1;
	}

	// 내가 리스트에 몇번째 인지 리턴
	int GetMyIndex(){
		// Matches on mid against the stored user mid. When there is no match it returns 0, so the
		// list opens at the top.
		for(int n = 0; n < GameInfoManager.ScoreRanking.Count; n++){
			if(GameInfoManager.ScoreRanking[n].mid.Equals(MUPreference.GetUserMid())){
				return n;
			}
		}

		return 0;
	}
}
