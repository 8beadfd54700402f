/*
 * Supplies localized strings by holding one LRLanguage instance chosen from the language code
 * stored in MUPreference, and rewrites an embedded time marker in text into the device's local
 * time. The static constructor and Reset choose the instance. Each GetText call compares the
 * cached code with the stored preference and rebuilds the instance when they differ, so a language
 * change takes effect on the next lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

/// <summary>
/// Language
/// 언어에 관련된 스크립트들은 이곳에 추가해 주세요.
/// </summary>
public static class LRLocalize
{
    public static LRLanguage lang;

    private static LRLanguageCode code;
    private static Dictionary<string, int> textKeys;

	static LRLocalize ()
	{
		code = MUPreference.GetLanguage ();
		InitLanguage (code);
	}

	public static void Reset ()
	{
		code = MUPreference.GetLanguage ();
		InitLanguage (code);
	}

	public static string GetText (LRLanguage.IUTutorialTextType type)
	{
		return GetText<LRLanguage.IUTutorialTextType> (type);
	}

	public static string GetText (LRLanguage.MUTutorialTextType type)
	{
		return GetText<LRLanguage.MUTutorialTextType> (type);
	}

	public static string GetText (LRLanguage.TextType type)
	{
		return GetText<LRLanguage.TextType> (type);
	}

	/// <summary>
	/// Passes the enum to the language instance as its integer value, so each text type enum must
	/// line up with the numbering that LRLanguage.GetText expects.
	/// </summary>
	public static string GetText<T> (T type)
		where T : struct
	{
		if (code != MUPreference.GetLanguage ()) {
			code = MUPreference.GetLanguage ();
			InitLanguage (code);
		}

		return lang.GetText (Convert.ToInt32 (type));
	}

    public static string GetNotiTime(string text)
    {
        // Matches a marker such as "![2020-3-5 20:30 TW]" or "![20:30]", where the date and the
        // zone suffix are optional. Only the first marker in the text is converted.
        Match match = Regex.Match(text, "\\!\\[(?:(\\d\\d\\d\\d)-(\\d\\d?)-(\\d\\d?)\\s+)?(\\d\\d?):(\\d\\d?)(?:\\s+(GM|KO|JP|TW|TH))?\\]");

        if (!match.Success)
        {
            return text;
        }

        int year;
        int month;
        int day;
        int hour;
        int minute;
        string time;
        DateTime dateTime;

        // A missing date defaults to 1 January 2010. In that case only the time of day is shown
        // later.
        if (match.Groups[1].Length == 0)
        {
            year = 2010;
        }
        else
        {
            year = int.Parse(match.Groups[1].Value);
        }

        if (match.Groups[2].Length == 0)
        {
            month = 1;
        }
        else
        {
            month = int.Parse(match.Groups[2].Value);
        }

        if (match.Groups[3].Length == 0)
        {
            day = 1;
        }
        else
        {
            day = int.Parse(match.Groups[3].Value);
        }

        hour = int.Parse(match.Groups[4].Value);
        minute = int.Parse(match.Groups[5].Value);
        dateTime = new DateTime(year, month, day, hour, minute, 0);

        // Shifts the time to UTC. GM adds no shift, TH subtracts 7 hours, TW subtracts 8, and KO,
        // JP or a missing zone subtract 9. For example, "![20:30]" becomes 11:30.
        switch (match.Groups[6].Value)
        {
            case "GM":
                {
                    break;
                }

            case "TH":
                {
                    dateTime += new TimeSpan(-7, 0, 0);
                    break;
                }

            case "TW":
                {
                    dateTime += new TimeSpan(-8, 0, 0);
                    break;
                }

            default:
                {
                    dateTime += new TimeSpan(-9, 0, 0);
                    break;
                }
        }

        // The DateTime has Unspecified kind, so ToLocalTime treats it as UTC. Without a date only
        // the short time ("t") is printed; with a date, the general date and time ("g").
        if (match.Groups[1].Length == 0)
        {
            time = dateTime.ToLocalTime().ToString("t");
        }
        else
        {
            time = dateTime.ToLocalTime().ToString("g");
        }

        return text.Remove(match.Index, match.Length).Insert(match.Index, time);
    }

    private static void InitLanguage(LRLanguageCode code)
    {
        switch (code)
        {
            case LRLanguageCode.EN:
                {
                    lang = new LREnglish();
                    break;
                }

            case LRLanguageCode.JA:
                {
                    lang = new LRJapan();
                    break;
                }

            case LRLanguageCode.KO:
                {
                    lang = new LRKorea();
                    break;
                }

            case LRLanguageCode.TH:
                {
                    lang = new LRThai();
                    break;
                }

            case LRLanguageCode.ZH:
                {
                    lang = new LRTaiwn();
                    break;
                }

            // Any other language code falls back to Korean.
            default:
                {
                    lang = new LRKorea();
                    break;
                }
        }
    }
}
