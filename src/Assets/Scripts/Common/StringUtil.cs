using System;
using System.Collections.Generic;
using System.Text;

// Text helpers of the menus: names, left times, terms
public static class StringUtil
{
	// cuts a name to length characters, marking the cut with ".."
	public static string Cutting(string text, int length)
	{
		if (string.IsNullOrEmpty(text) || text.Length <= length)
		{
			return text;
		}
		return text.Substring(0, length) + "..";
	}

	// the fonts have no emoji: each emoji (surrogate pair) becomes a blank box
	public static string ConvertEmoji(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
			{
				sb.Append('□');
				i++;
			}
			else if (c != '\uFE0F' && !char.IsSurrogate(c))
			{
				sb.Append(c);
			}
		}
		return sb.ToString();
	}

	public static List<string> StringToArray(string text, char separator)
	{
		List<string> list = new List<string>();
		if (string.IsNullOrEmpty(text))
		{
			return list;
		}
		foreach (string s in text.Split(separator))
		{
			if (s.Length > 0)
			{
				list.Add(s);
			}
		}
		return list;
	}

	public static string ArrayToString(List<string> list, char separator)
	{
		return string.Join(separator.ToString(), list.ToArray());
	}

	static TimeSpan LeftTime(long endMillis)
	{
		long left = endMillis - GameInfoManager.CurrentMillis.Millis;
		return TimeSpan.FromMilliseconds(left < 0 ? 0 : left);
	}

	// "N days/hours/minutes left" in the current language
	public static string GetLeftTimeText(long endMillis)
	{
		TimeSpan left = LeftTime(endMillis);
		if (left.TotalDays >= 1.0)
		{
			return string.Format(LRLocalize.GetText(LRLanguage.TextType.WORD_DAY), (int)left.TotalDays);
		}
		if (left.TotalHours >= 1.0)
		{
			return string.Format(LRLocalize.GetText(LRLanguage.TextType.WORD_HOUR), (int)left.TotalHours);
		}
		return string.Format(LRLocalize.GetText(LRLanguage.TextType.WORD_MIN), (int)Math.Ceiling(left.TotalMinutes));
	}

	// timer form: "h:mm:ss", or "mm:ss" under an hour
	public static string GetLeftTimeTextShort(long endMillis)
	{
		TimeSpan left = LeftTime(endMillis);
		if (left.TotalHours >= 1.0)
		{
			return string.Format("{0}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}
		return string.Format("{0:00}:{1:00}", left.Minutes, left.Seconds);
	}

	// "start ~ end" in local time
	public static string GetTermText(long startMillis, long endMillis, bool showYear, bool showTime)
	{
		string format = (showYear ? "yyyy/" : "") + "MM/dd" + (showTime ? " HH:mm" : "");
		return string.Format("{0} ~ {1}", ToLocal(startMillis).ToString(format), ToLocal(endMillis).ToString(format));
	}

	static DateTime ToLocal(long millis)
	{
		return DateTimeOffset.FromUnixTimeMilliseconds(millis).LocalDateTime;
	}

	public static string GetThemeName(LRThemeNo themeNo)
	{
		LRTheme theme = GameInfoDB.GetThemeInfo(new LRTheme((int)themeNo));
		return theme == null ? string.Empty : theme.name;
	}

	public static string GetCharacterTypeName(LRCharacterType characterType)
	{
		switch (characterType)
		{
		case LRCharacterType.BROWN: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_BROWN);
		case LRCharacterType.CONY: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_CONY);
		case LRCharacterType.JESSICA: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_JESSICA);
		case LRCharacterType.LEONARD: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_LEONARD);
		default: return string.Empty;
		}
	}

	// reward name in the current language
	public static string GetRewardName(LRReward reward)
	{
		switch (reward.category)
		{
		case ItemCategory.CURRENCY:
		case ItemCategory.TICKET:
			LRLanguage.TextType type;
			return CurrencyTextType(reward.itemId, out type) ? LRLocalize.GetText(type) : string.Empty;
		case ItemCategory.EXP:
			return LRLocalize.GetText(LRLanguage.TextType.ITEM_TYPE_EXP);
		case ItemCategory.EFFECT:
			LRBoostItem boost = new LRBoostItem();
			boost.itemId = reward.itemId;
			boost = GameInfoDB.GetBoostItem(boost);
			return boost == null ? string.Empty : boost.name;
		case ItemCategory.MATERIAL:
			LRMaterial material = GameInfoDB.GetMaterialInfo(new LRMaterial(reward.itemId));
			return material == null ? string.Empty : material.name;
		case ItemCategory.CHARACTER:
			return GetCharacterTypeName((LRCharacterType)reward.itemId);
		}
		return string.Empty;
	}

	// reward name in English, for the Growthy logs
	public static string GetRewardEnglishName(LRReward reward)
	{
		switch (reward.category)
		{
		case ItemCategory.EFFECT:
			return GameInfoDB.GetBoostItemEnglishName(reward.itemId);
		case ItemCategory.MATERIAL:
			return GameInfoDB.GetMaterialEnglishName(reward.itemId);
		case ItemCategory.CURRENCY:
			return ((LRCurrencyType)reward.itemId).ToString();
		case ItemCategory.TICKET:
			return ((LRTicketType)reward.itemId).ToString();
		}
		return reward.category.ToString();
	}

	// currency ids are LRCurrencyType, ticket ids LRTicketType (as MURewardSpriteManager reads them)
	static bool CurrencyTextType(int itemId, out LRLanguage.TextType type)
	{
		switch (itemId)
		{
		case (int)LRCurrencyType.RUBY: type = LRLanguage.TextType.ITEM_TYPE_RUBY; return true;
		case (int)LRCurrencyType.GAME_COIN: type = LRLanguage.TextType.ITEM_TYPE_COIN; return true;
		case (int)LRCurrencyType.HEART: type = LRLanguage.TextType.ITEM_TYPE_HEART; return true;
		case (int)LRCurrencyType.GIFT_POINT: type = LRLanguage.TextType.ITEM_TYPE_GIFT_POINT; return true;
		case (int)LRCurrencyType.KEY: type = LRLanguage.TextType.ITEM_TYPE_KEY; return true;
		case (int)LRCurrencyType.TROPHY: type = LRLanguage.TextType.WORD_TROPHY; return true;
		case (int)LRTicketType.REVIVE_TICKET: type = LRLanguage.TextType.ITEM_TYPE_REVIVE_TICKET; return true;
		case (int)LRTicketType.PREMIUM_CHARACTER_GACHA: type = LRLanguage.TextType.ITEM_TYPE_PREMIUM_GACHA_TICKET; return true;
		case (int)LRTicketType.NORMAL_CHARACTER_GACHA: type = LRLanguage.TextType.ITEM_TYPE_NORMAL_GACHA_TICKET; return true;
		case (int)LRTicketType.MATERIAL_GACHA: type = LRLanguage.TextType.ITEM_TYPE_MATERIAL_GACHA_TICKET; return true;
		}
		type = LRLanguage.TextType.NONE;
		return false;
	}
}
