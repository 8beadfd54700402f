/*
 * Data holders for parties: member entries, base party info with a completion check, the player's
 * own participation with an entry-time check, and a friend request record.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 파티
 **/

public class LRPartyFriend {
	public int ranking = 0; 	// 랭킹
	public int point = 0;
	public int characterId;
	public int level;
	public string memberNo;
	public string img;
	public string name;
	public bool myFriend;
	
	public int fs;
	public int tc;
	
	public bool sent;
}

//파티정보
public class LRPartyBaseInfo {
	public string partyKey;
	public int maxPoint;
	public int point;
	public long createTime;
	public long closeTime;
	public PartyCategory category;
	public int themeId;
	public int partyLevel;
	public int runner;
	public int userLevel;
	public string userName;
	public string messageKey;
	
	public string img;
	
	public int fs;
	public int tc;
	
	public string desc;
	
	public bool myParty = false;
	
	// 완료여부
	public bool Complete {
		// Point and maxPoint both 0 already count as complete.
		get { return point >= maxPoint; }
	} 
}

//파티 참석 상태
public class LRPartyMyInfo : LRPartyBaseInfo {
	public int ownPoint;					// 점수
	public int ownCount;					// 획득 파티 티켓 갯수
	public long nextTime;					// 다음 입장 가능한 시간
	public bool receiveRewrad;
	public bool CanEnter  {					// 입장가능?
		get
		{
			// Entry is allowed when nextTime is unset (0) or not later than now. Example: nextTime
			// 1000 with current millis 1500 gives true; with current millis 900 it gives false.
			return nextTime == 0 || !(nextTime > GameInfoManager.CurrentMillis.Millis);
		}
	}
	public List<LRPartyFriend> joinUser = new List<LRPartyFriend>();	// 함께 참여하고있는 유저들
}

public class LRPartyRequestInfo : LRGameFriend {
	public bool send;
}
