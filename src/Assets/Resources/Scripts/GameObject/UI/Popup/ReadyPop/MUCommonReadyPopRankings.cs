/*
 * Fills a fixed set of ranking rows in the ready popup with a window of the ranking list around
 * the local user. If the caller passes no entries, the list is fetched from the server for the
 * theme instead. Entries with no mid or a rank of zero or less are dropped. Rows are shown only
 * when more than one entry remains and the user appears with a positive score. After that, the
 * background fades in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 준비창에서 사용되는 랭킹 정보.
public class MUCommonReadyPopRankings : MonoBehaviour {
	// Instance Variables ------------------------------------------
	[SerializeField]
	private STweenAlpha backgroundTweenAlpha;
	[SerializeField]
	private MUCommonReadyPopRankingItem[] rankingItems;
	private bool isEnableArrow = false;
	private int prevRankNo = 0;

	public void LoadRankingList(List<LRGameRanking> list, int themeNo, bool enableArrow = false, int prevRank = 0 ) {
		isEnableArrow = enableArrow;
		prevRankNo = prevRank;

		if (list == null || list.Count == 0) {
			// The reply can arrive after the component was disabled, which is why SetRankingUser
			// checks enabled first.
			LRServerAPI.GetRankList(themeNo, true, (resp) => {
				SetRankingUser(resp.rankingList);
			});
		} else {
			SetRankingUser(list);
		}
	}

	/// <summary>
	/// 순위 받아온 정보 셋팅
	/// </summary>
	/// <param name="list"></param>
	private void SetRankingUser(List<LRGameRanking> list) {
		if (enabled) {
			if (list != null) {
				// This removes entries from the caller's own list.
				list.RemoveAll (v => v.mid == null || v.rank <= 0);
			}

			int listCount = (list == null ? 0 : list.Count);

			int myIndex = -1;
			LRGameRanking myInfo = null;
			
			if (listCount > 1) {
				for (int i = 0 ; i < listCount ; i++) {
					var user = list [i];
					
					if (user.mid != null && user.score > 0 && user.mid.Equals (MUPreference.GetUserMid ())) {
						myIndex = i;
						myInfo = user;
					}
				}
			}

			var rankingCount = 0;
			for (int i = 0 ; i < rankingItems.Length ; i++) {
				// The number of visible rows is the smaller of the row count and the entry count.
				var isActive = listCount > i && myInfo != null && listCount > 1;
				rankingItems[i].gameObject.SetActive(isActive);
				if (isActive) rankingCount++;
			}

			for (int i = 0 ; i < rankingItems.Length ; i++) {
				var ri = rankingItems[i];
				var index = 0;

				if (ri.gameObject.activeSelf) {
					// The window starts at the top for the first place and ends at the bottom for
					// the last place; otherwise it is centred and clamped. With 10 entries, 3 rows
					// and myIndex 5, it starts at Clamp(4, 0, 7) = 4 and shows 4 to 6.
					if (myIndex == 0) {
						index = (myIndex + i);
					} else if (myIndex >= listCount - 1) {
						index = ((listCount - rankingCount) + i);
					} else {
						index = (Mathf.Clamp(myIndex - (rankingCount / 2), 0, listCount - rankingCount) + i);
					}

					if (i > listCount - 1 || listCount < 0) {
						ri.gameObject.SetActive(false);
						continue;
					}

					// The user's own row is flagged, and the arrow settings apply to every row.
					ri.SetRanking(list[index], index == myIndex, isEnableArrow, prevRankNo);
				}
			}

			if (rankingCount > 0) backgroundTweenAlpha.Begin();
		}
	}
}
