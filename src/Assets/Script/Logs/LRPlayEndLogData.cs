using System.Collections.Generic;

// Growthy PLAYEND log: one finished game, its mode, result, score and what was used
public class LRPlayEndLogData : LRLogData
{
	public string L_MID;
	public string L_TAG;
	public string L_GMOD;
	public string L_PWIN;
	public string L_STG;
	public long L_SCORE;
	public long L_PTIME;
	public int L_COIN;
	public int L_EXP;
	public string L_STR1 = string.Empty;
	public string L_PARTY = string.Empty;
	public int L_ULEV;
	public bool L_REVIVE;
	public bool L_PARTY_OPEN;
	public bool L_INITIAL;
	public List<string> L_CHARS = new List<string>();
	public List<string> L_ITEMS = new List<string>();

	public LRPlayEndLogData(LRG_PLAYEND_TAG tag, LRG_PLAYEND_GMOD mode, LRG_PLAYEND_PWIN win, string stage, long score, long playTime)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid();
		L_TAG = tag.ToString();
		L_GMOD = mode.ToString();
		L_PWIN = win.ToString();
		L_STG = stage;
		L_SCORE = score;
		L_PTIME = playTime;
	}

	public LRPlayEndLogData Coin(int coin)
	{
		L_COIN = coin;
		return this;
	}

	public LRPlayEndLogData Exp(int exp)
	{
		L_EXP = exp;
		return this;
	}

	public LRPlayEndLogData Characters(List<LRCharacter> characters)
	{
		L_CHARS.Clear();
		if (characters != null)
		{
			foreach (LRCharacter cha in characters)
			{
				if (cha != null)
				{
					L_CHARS.Add(cha.itemId.ToString());
				}
			}
		}
		return this;
	}

	public LRPlayEndLogData Items(List<LRBoostItem> items)
	{
		L_ITEMS.Clear();
		if (items != null)
		{
			foreach (LRBoostItem item in items)
			{
				L_ITEMS.Add(item.itemId.ToString());
			}
		}
		return this;
	}

	public LRPlayEndLogData ModeDetail(LRG_PLAYEND_STR1 detail)
	{
		L_STR1 = detail.ToString();
		return this;
	}

	public LRPlayEndLogData PartyId(string partyId)
	{
		L_PARTY = partyId;
		return this;
	}

	public LRPlayEndLogData UserLevel(int level)
	{
		L_ULEV = level;
		return this;
	}

	public LRPlayEndLogData Revive()
	{
		L_REVIVE = true;
		return this;
	}

	public LRPlayEndLogData PartyTimeOpen()
	{
		L_PARTY_OPEN = true;
		return this;
	}

	public LRPlayEndLogData InitialPlay()
	{
		L_INITIAL = true;
		return this;
	}
}
