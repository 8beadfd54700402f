using UnityEngine;

// Typed PlayerPrefs, keyed by LRPreferType
public static class MUPreference
{
	// range of finished games between two "open party" prompts
	public const int OPEN_PARTY_COUNT_MIN = 3;
	public const int OPEN_PARTY_COUNT_MAX = 6;

	static string Key(LRPreferType type)
	{
		return type.ToString();
	}

	// the setting switches are on until the player turns them off
	static bool DefaultBool(LRPreferType type)
	{
		return type == LRPreferType.BGM || type == LRPreferType.SOUND_FX || type == LRPreferType.PUSH_MESSAGE;
	}

	public static bool GetBool(LRPreferType type)
	{
		return PlayerPrefs.GetInt(Key(type), DefaultBool(type) ? 1 : 0) != 0;
	}

	public static void SetBool(LRPreferType type, bool value)
	{
		PlayerPrefs.SetInt(Key(type), value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static int GetInt(LRPreferType type, int defaultValue)
	{
		return PlayerPrefs.GetInt(Key(type), defaultValue);
	}

	public static void SetInt(LRPreferType type, int value)
	{
		PlayerPrefs.SetInt(Key(type), value);
		PlayerPrefs.Save();
	}

	public static string GetString(LRPreferType type)
	{
		return GetString(Key(type));
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public static void SetString(LRPreferType type, string value)
	{
		SetString(Key(type), value);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
	}

	public static bool HasLanguageSet()
	{
		return PlayerPrefs.HasKey(Key(LRPreferType.LANGUAGE));
	}

	// Korean until the player picks a language (LRLocalize's fallback too)
	public static LRLanguageCode GetLanguage()
	{
		return (LRLanguageCode)PlayerPrefs.GetInt(Key(LRPreferType.LANGUAGE), (int)LRLanguageCode.KO);
	}

	public static void SetLanguage(LRLanguageCode code)
	{
		SetInt(LRPreferType.LANGUAGE, (int)code);
	}

	public static string GetUserMid()
	{
		return GetString(LRPreferType.USER_MID);
	}

	public static string SetUserMid(string mid)
	{
		SetString(LRPreferType.USER_MID, mid);
		return mid;
	}

	public static bool GetSoundBGM()
	{
		return GetBool(LRPreferType.BGM);
	}

	public static bool GetSoundFX()
	{
		return GetBool(LRPreferType.SOUND_FX);
	}

	public static void ClearAll()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
