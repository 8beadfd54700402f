using System.Collections.Generic;

// Growthy profile: the player's level and balances, and the character records sent with it
public class LRUserInfoLogData : LRLogData
{
	public string L_MID;
	public int L_LEV;
	public int L_EXP;
	public long L_BEST;
	public int L_COIN;
	public int L_RUBY;
	public int L_HEART;
	public int L_KEY;
	public int L_FP;
	public int L_TROPHY;
	public int L_CHAR_CNT;
	public List<LRCharInfoLogData> L_CHARS = new List<LRCharInfoLogData>();

	public LRUserInfoLogData(LRAccount account)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid();
		L_LEV = account.level;
		L_EXP = account.exp;
		L_BEST = account.bestScore;
		L_COIN = account.pCoin + account.fCoin;
		L_RUBY = account.pRuby + account.fRuby;
		L_HEART = account.pHeart + account.fHeart;
		L_KEY = account.pKey + account.fKey;
		L_FP = account.giftPoint;
		L_TROPHY = account.trophy;
		L_CHAR_CNT = account.characters.Count;
	}

	public LRUserInfoLogData Character(LRCharInfoLogData character)
	{
		L_CHARS.Add(character);
		return this;
	}
}
