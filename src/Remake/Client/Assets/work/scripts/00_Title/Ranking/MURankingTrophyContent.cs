/*
 * Loads and shows the trophy ranking list. Start fetches up to 99 entries when GameInfoManager
 * holds none; otherwise it clears the old rows and rebinds from the cached list. SetList binds
 * each row to the entry at its index, then a coroutine waits a physics step, scrolls to the
 * player's entry and makes the list visible. UpdateData and SetSentShowTime edit cached records by
 * memberNo and refresh every row, and UpdateData also mirrors the change into the score ranking
 * cache. Guests get no list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MURankingTrophyContent : MonoBehaviour
{
	[SerializeField] ScrollRect listScrollRect = null;
	[SerializeField] UEListContainer listContainer = null;
	
	static int RANKING_COUNT = 99;
	
	void Start()
	{
		if(GameInfoManager.IsGuestLogin)
		{
			return;
		}
		
		if(GameInfoManager.TrophyRanking == null || GameInfoManager.TrophyRanking.Count == 0)
		{
			MUCommonLoading.ShowProgress();
			
			LRServerAPI.GetRankList(RANKING_COUNT, true, (ResGameRanking resp) =>
			{
				// The response replaces the cached list, so later openings take the else branch
				// without another request.
				GameInfoManager.TrophyRanking = resp.rankingList;
				SetList();
			});
		}
		else
		{
			ClearList();
			SetList();
		}
	}
	void OnEnable()
	{
		listContainer.ParentScrollRect.StopMovement();
		listContainer.RefreshAll();
	}
	public void OnClickMoveTop()
	{
		listContainer.MoveToTop();
	}
	public void UpdateData(string memberNo, long registTime, long sentShowTime)
	{
		int list_count = GameInfoManager.TrophyRanking.Count;
		
		for(int i = 0; i < list_count; ++i)
		{
			if(GameInfoManager.TrophyRanking[i].memberNo.Equals(memberNo))
			{
				// Only the first entry whose memberNo matches is updated, because the loop stops
				// there.
				GameInfoManager.TrophyRanking[i].registTime = registTime;
				GameInfoManager.TrophyRanking[i].sentShowTime = sentShowTime;
				break;
			}
		}
		
		if(GameInfoManager.ScoreRanking != null)
		{
			LRGameRanking scoreRanking = GameInfoManager.ScoreRanking.Find(rank => 
			{
				return rank.memberNo.Equals(memberNo);
			});
			
			if(scoreRanking != null)
			{
				scoreRanking.registTime = registTime;
				scoreRanking.sentShowTime = sentShowTime;
			}
		}
		
		listContainer.RefreshAll();
	}
	public void SetSentShowTime(string memberNo, long showTime)
	{
		int list_count = GameInfoManager.TrophyRanking.Count;
		
		for(int i = 0; i < list_count; ++i)
		{
			if(GameInfoManager.TrophyRanking[i].memberNo.Equals(memberNo))
			{
				GameInfoManager.TrophyRanking[i].sentShowTime = showTime;
				break;
			}
		}
		
		listContainer.RefreshAll();
	}
	
	private void SetList()
	{
		listContainer.InitListData(GameInfoManager.TrophyRanking.Count, (index, item) => 
		{
			item.GetComponent<MURankingTrophyItem>().RankingFriend = GameInfoManager.TrophyRanking[index];
		});
		
		StartCoroutine(AdjustListPosY());
	}
	private void ClearList()
	{
		listContainer.Alpha = 0;
		
		// The count is read once and children are destroyed by index. Destroy is deferred to the
		// end of the frame, so the indices stay valid, and DetachChildren removes the children
		// from the hierarchy right away.
		int childCount = listContainer.transform.childCount;
		
		if(childCount > 0)
		{
			for(int i = 0; i < childCount; ++i)
			{
				GameObject.Destroy(listContainer.transform.GetChild(i).gameObject);
			}
			listContainer.transform.DetachChildren();
		}
	}
	private IEnumerator AdjustListPosY()
	{
		yield return new WaitForFixedUpdate();
		
		// Scrolling is adjusted only when there are more entries than the container's
		// ScrollLimitCount.
		if(listContainer.ScrollLimitCount < GameInfoManager.TrophyRanking.Count)
		{
			int myIndex = GetMyIndex();
			float visualHeight = listContainer.ParentScrollRect.GetComponent<RectTransform>().rect.height;
			float cellHeight = listContainer.CelllHeight;
			int visibleCount = (int)(visualHeight / cellHeight);
			
			// Example with Count 99 and 20 visible rows: index 90 gives 9 < 20, so the list
			// scrolls to the bottom; index 5 scrolls to the top; index 50 sets the content y to
			// cellHeight × 41.
			if(listContainer.Count - myIndex < visibleCount)
			{
				listContainer.ParentScrollRect.verticalNormalizedPosition = 0;
			}
			else if(myIndex < visibleCount)
			{
				listContainer.ParentScrollRect.verticalNormalizedPosition = 1;
			}
			else
			{
				float posY = cellHeight * (myIndex - visibleCount / 2 + 1);
				listContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, posY);
			}
			
			yield return new WaitForFixedUpdate();
			
			listContainer.RefreshAll();
		}
		
		listContainer.Alpha = 1;
		
		yield break;
	}
	private int GetMyIndex()
	{
		int list_count = GameInfoManager.TrophyRanking.Count;
		
		for(int i = 0; i < list_count; ++i)
		{
			if(GameInfoManager.TrophyRanking[i].mid.Equals(MUPreference.GetUserMid()))
			{
				return i;
			}
		}
		
		// When the player is not found, 0 is returned, which AdjustListPosY treats as the first
		// row.
		return 0;
	}
}
