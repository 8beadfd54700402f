/*
 * Holds the player account in two forms: LRServerAccount, whose fields are plain ints as received
 * from the server, and LRAccount, whose counters are s_int and which the client uses.
 * LRAccount.SetData copies a server account across. It passes each character, material, boost,
 * effect, theme and chapter entry through a GameInfoDB lookup. For any locked theme or unopened
 * chapter whose trophy requirement is already met, it asks the server to open it and then restarts
 * the scene. The coin and ruby properties present the paid, free and t-prefixed parts as one
 * total, and their setters spread any change back over those parts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/**
 * 서버 어카운트
 * 
 **/

// 서버 유저
public class LRServerAccount {
	public string name;
	public int exp;
	public int level;
	
	public List<int> bestChaIds = new List<int>();
	
	public long bestScore;
	public int bestDistance;
	public int bestCherry;
	public int bestTheme;
	
	// 재화
	public int pCoin;
	public int fCoin;
	public int pRuby;
	public int fRuby;
	public int pHeart;
	public int fHeart;
	public int pKey;
	public int fKey;
	public int giftPoint;
	
	public int trophy;
	public int partyTicket;		// 파티 티켓 갯수
	public int premiumGacha;
	public int normalGacha;
	public int materialGacha;
	public int reviveTicket;	// 기회의 부활권
	
	public string imageUrl;
	
	/// <summary>
	/// Unlike the LRAccount lists, these lists start null; LRAccount.SetData skips any list that is
	/// still null and keeps its own.
	/// </summary>
	public List<LRCharacter> characters;
	public List<LRBoostItem> boostItems; 			// 사용할 수 있는 부스트
	
	public List<LRMaterial> materials;
	
	public List<LRTheme> themes;
	
	public List<LRUserEffect> userEffects;			// 사용할 수 있는 이펙트
	
	// QuestCount
	public int cQuestCnt;
	public int dQuestCnt;
	
	// Message
	public int unreadMessageCnt;
	
	// 친구
	public int friendCount;
	
	// 초대이벤트
	public int todayInvite;
	public int totalInvite;
	
	public int todaySendHeart;
	
	// 챕터
	public List<LRChapter> chaps;
	
	// 재화정보
	public LRCurrency GetCurrency() {
		// Packs only the currency-like counters (coins, rubies, hearts, keys, gift point, party
		// ticket, trophy) into an LRCurrency; the gacha and revive tickets are not included.
		LRCurrency cInfo = new LRCurrency{ pCoin = this.pCoin, fCoin = this.fCoin, pRuby = this.pRuby, fRuby = this.fRuby, pHeart = this.pHeart, fHeart = this.fHeart, pKey = this.pKey, fKey = this.fKey, 
											gp = this.giftPoint, pt = this.partyTicket, trophy = this.trophy };
		return cInfo;
	}
}


// 유저
public class LRAccount  {
	public string name;
	public s_int exp;
	public s_int level;
	
	/// <summary>
	/// SetData assigns the server account's list object here, so after that both accounts refer to
	/// the same list.
	/// </summary>
	public List<int> bestChaIds = new List<int>();
	
	public long bestScore;
	public int bestDistance;
	public int bestCherry;
	public int bestTheme;
	
	// 재화
	public s_int pCoin;
	public s_int fCoin;
	public s_int pRuby;
	public s_int fRuby;
	public s_int pHeart;
	public s_int fHeart;
	public s_int pKey;
	public s_int fKey;
	public s_int giftPoint;
	
	/// <summary>
	/// Counted in the coin and ruby totals, but neither SetData nor the setters ever write them, so
	/// they stay 0 unless something else sets them.
	/// </summary>
	public s_int tCoin = 0;
    public s_int tRuby = 0;
	
	public s_int trophy;
	public s_int partyTicket;	// 파티참여 티켓 갯수
	public s_int premiumGacha;
	public s_int normalGacha;
	public s_int materialGacha;
	public s_int reviveTicket;	// 기회의 부활권 갯수
		
	public string imageUrl;
	
	/// <summary>
	/// These lists start empty so that ToString and other loops work before SetData runs; SetData
	/// replaces a list only when the server sends a non-null one.
	/// </summary>
	public List<LRCharacter> characters = new List<LRCharacter>();
	public List<LRBoostItem> boostItems = new List<LRBoostItem>(); 		// 사용할 수 있는 부스트
	
	public List<LRMaterial> materials = new List<LRMaterial>();
	
	public List<LRTheme> themes = new List<LRTheme>();
	
	public List<LRUserEffect> userEffects = new List<LRUserEffect>();		// 사용할 수 있는 이펙트
	
	// QuestCount
	public int cQuestCnt;
	public int dQuestCnt;
	
	// Message
	public int unreadMessageCnt;
	
	// 초대이벤트
	public int todayInvite;
	public int totalInvite;
	
	public int todaySendHeart;
	
	// 챕터
	public List<LRChapter> chaps = new List<LRChapter>();
	
	
	#region Functions
	public LRAccount() {
	}
	
	/// <summary>
	/// Lists only characters with having set and materials with amount above 0, prints heart and
	/// key as combined paid plus free totals, and leaves out themes and user effects.
	/// </summary>
	public string ToString() {
		StringBuilder builder = new StringBuilder("Account Info\n");
		builder.AppendLine("name : " + name);
		builder.AppendLine("exp : " + exp);
		builder.AppendLine("level : " + level);
		builder.AppendLine("best Score : " + bestScore);
		builder.AppendLine("best Distance : " + bestDistance);
		builder.AppendLine("best Cherry : " + bestCherry);
		builder.AppendLine("best Theme : " + bestTheme);
		
		builder.Append("best characaters");
		foreach(int no in bestChaIds) {
			builder.Append(" " + no);
		}
		builder.Append("\n");
		
		builder.AppendLine("paid Coin : " + pCoin);
		builder.AppendLine("free Coin : " + fCoin);
		builder.AppendLine("paid Ruby : " + pRuby);
		builder.AppendLine("free Ruby : " + fRuby);
		builder.AppendLine("heart : " + heart);
		builder.AppendLine("giftPoint : " + giftPoint);
		builder.AppendLine("key : " + key);
		
		builder.AppendLine("trophy : " + trophy);
		builder.AppendLine("partyTicket : " + partyTicket);
		builder.AppendLine("premium Gacha Ticket : " + premiumGacha);
		builder.AppendLine("normal Gacha Ticket : " + normalGacha);
		builder.AppendLine("material Gacha Ticket : " + materialGacha);
		builder.AppendLine("revive Ticket : " + reviveTicket);
		
		builder.AppendLine("imageUrl : " + imageUrl);
		
		builder.AppendLine("having characaters ---------------");
		foreach(LRCharacter cha in characters) {
			if(cha.having) {
				builder.AppendLine(cha.ToString());
			}
		}
		
		builder.AppendLine("boostItems ---------------");
		foreach(LRBoostItem boostItem in boostItems) {
			builder.AppendLine(boostItem.ToString());
		}
		
		builder.AppendLine("materials ---------------");
		foreach(LRMaterial material in materials) {
			if(material.amount > 0) {
				builder.AppendLine(material.ToString());
			}
		}
		
		builder.AppendLine("challenge QuestCnt : " + cQuestCnt);
		builder.AppendLine("daily QuestCnt : " + dQuestCnt);
		builder.AppendLine("unread MessageCnt : " + unreadMessageCnt);
		
		builder.AppendLine("today Invite : " + todayInvite);
		builder.AppendLine("total Invite : " + totalInvite);
		builder.AppendLine("todaySendHeart : " + todaySendHeart);
		
		
		builder.AppendLine("chapters ---------------");
		foreach (LRChapter chapter in chaps) {
			// Each chapter is printed as chapterId / seq.
			builder.AppendLine(chapter.chapterId+" / "+chapter.seq);
		}
		return builder.ToString();
	}
	#endregion
	
	#region Coin 관련
	public int coin {
		get { return (int)pCoin + (int)fCoin + (int)tCoin; }
		set 
		{
			// A rise is added to fCoin and a drop is taken from pCoin first; tCoin is never
			// touched, so the new total matches value only through the p and f parts.
			int dif = value - coin;
			if(dif > 0) { 
				fCoin = (int)fCoin + dif;
			} else {
				pCoin += dif;
			}
			
			// When the drop exceeds pCoin, the shortfall moves to fCoin. Example: pCoin 3, fCoin
			// 5, coin set from 8 to 2 gives dif -6 and pCoin -3, then fCoin becomes 2 and pCoin
			// becomes 0.
			if((int)pCoin < 0) {
				fCoin = (int)fCoin + (int)pCoin;
				pCoin = 0;
			}
		}
	}
	#endregion

	#region Ruby 관련
	public int ruby {
		get { return (int)pRuby + (int)fRuby + (int)this.tRuby; }
		set 
		{
			// Uses the same rule as coin: increases go to fRuby, decreases come from pRuby first,
			// and any shortfall below zero is taken from fRuby.
			int dif = value - ruby;
			if(dif > 0) { 
				fRuby = (int)fRuby + dif;
			} else {
				pRuby += dif;
			}
			
			if((int)pRuby < 0) {
				fRuby = (int)fRuby + (int)pRuby;
				pRuby = 0;
			}
		}
	}
	#endregion
	
	#region Heart 관련
	public int heart {
		// Read-only sum of the paid and free hearts; it has no setter, so changes must go to
		// pHeart or fHeart directly.
		get { return (int)pHeart + (int)fHeart; }
	}
	#endregion
	
	#region Key 관련
	public int key {
		get { return (int)pKey + (int)fKey; }
	}
	#endregion

	#region SetData
	/// <summary>
	/// Rebuilds the account from a server response. Each list entry is replaced by what the
	/// matching GameInfoDB lookup returns, the scalar fields are copied across, and then the theme
	/// and chapter lists are scanned for entries that should already be open.
	/// </summary>
	public void SetData(LRServerAccount serverAccount) {
		if(serverAccount.characters != null) {
			characters = new List<LRCharacter>();
			foreach (LRCharacter resCharacter in serverAccount.characters) {
				characters.Add(GameInfoDB.GetCharacter(resCharacter));
			}
		}
		
		if(serverAccount.materials != null) {
			materials = new List<LRMaterial>();
			foreach(LRMaterial rm in serverAccount.materials) {
				LRMaterial lrm = GameInfoDB.GetMaterialInfo(rm);
				materials.Add(lrm);
			}
		}
		
		if(serverAccount.boostItems != null) {
			boostItems = new List<LRBoostItem>();
			foreach (LRBoostItem resBoostItem in serverAccount.boostItems) {
				boostItems.Add(GameInfoDB.GetBoostItem(resBoostItem));
			}
		}
		
		if(serverAccount.userEffects != null) {
			userEffects = new List<LRUserEffect>();
			foreach(LRUserEffect resUserEffect in serverAccount.userEffects) {
				userEffects.Add(GameInfoDB.GetUserEffectInfo(resUserEffect));
				}
		}
		
		// 이모티콘 처리
        name = StringUtil.ConvertEmoji(serverAccount.name);
		
		imageUrl = serverAccount.imageUrl;
		exp = serverAccount.exp;
		level = serverAccount.level;
		bestCherry = serverAccount.bestCherry;
		bestTheme = serverAccount.bestTheme;
		bestChaIds = serverAccount.bestChaIds;
		pCoin = serverAccount.pCoin;
		fCoin = serverAccount.fCoin;
		pRuby = serverAccount.pRuby;
		fRuby = serverAccount.fRuby;
		pHeart = serverAccount.pHeart;
		fHeart = serverAccount.fHeart;
		pKey = serverAccount.pKey;
		fKey = serverAccount.fKey;
		giftPoint = serverAccount.giftPoint;
		trophy = serverAccount.trophy;
		partyTicket = serverAccount.partyTicket;
		unreadMessageCnt = serverAccount.unreadMessageCnt;
        bestScore = serverAccount.bestScore;
        bestDistance = serverAccount.bestDistance;
		cQuestCnt = serverAccount.cQuestCnt;
		dQuestCnt = serverAccount.dQuestCnt;
		reviveTicket = serverAccount.reviveTicket;
		premiumGacha = serverAccount.premiumGacha;
		normalGacha = serverAccount.normalGacha;
		materialGacha = serverAccount.materialGacha;
		todayInvite = serverAccount.todayInvite;
		totalInvite = serverAccount.totalInvite;
		
		todaySendHeart = serverAccount.todaySendHeart;
		
		
		// Themes are handled after trophy has already been copied above.
		if(serverAccount.themes != null) {
			themes = new List<LRTheme>();
			foreach (LRTheme resTheme in serverAccount.themes) {
				themes.Add(GameInfoDB.GetThemeInfo(resTheme));
				
				// 로컬 트로피를 통해 가지고 있어야될 테마를 확인한다 
				if(resTheme.locked) {
					// A theme the server reports as locked is compared with its local trophy
					// requirement; if the account's trophy count meets it, an open request is
					// sent.
					int needForTrophy = GameInfoManager.GetUnlockCondition(resTheme.themeNo);
					if(needForTrophy <= GameInfoManager.GetAccount().trophy) {
						//api 해제 요청
						LRServerAPI.OpenTheme(resTheme.themeNo, (ResOpenTheme resp)=> {
							//업데이트된 강제 리스타트
							MUCommonPopup.ShowPop(
								LRLocalize.GetText(LRLanguage.TextType.ERROR_RESTART_FOR_SYNC_GAMEINFO),
								() => {LRSceneManager.Restart();}, null);
						}); 
					}
				}
			}
		}
		
		if(serverAccount.chaps != null) {
			chaps = new List<LRChapter>();
			
			for (int i = 0; i < serverAccount.chaps.Count; i++) {
				LRChapter chapter = serverAccount.chaps[i];
				chaps.Add(GameInfoDB.GetChapterInfo(chapter));
				
				// 로컬 트로피를 통해 열려 있어야될 챕터를 확인한다 
				if(chapter.NeedOpen()) {
					int needForTrophy = GameInfoManager.GetChapterUnlockCondition(chapter.chapterId);
					if(needForTrophy <= GameInfoManager.GetAccount().trophy) {
						//api 해제 요청
						LRServerAPI.openNewChapter(chapter.chapterId, (ResOpenChapter resp)=> {
							// The new seq is written to the chapter object from
							// serverAccount.chaps that the lambda captured, and then the restart
							// popup is shown.
							chapter.seq = resp.chap.seq;
							//업데이트된 강제 리스타트
							MUCommonPopup.ShowPop(
									LRLocalize.GetText(LRLanguage.TextType.ERROR_RESTART_FOR_SYNC_GAMEINFO),
									() => {LRSceneManager.Restart();}, null);
						}); 
					}
				}
			}
		}
	}
	#endregion
}
