using UnityEngine;

// uGUI helpers of the menus
public static class UETool
{
	// wraps text in a rich-text color tag; the hex may come with or without '#'
	public static string ConvertToColorRichText(string hexColor, string text)
	{
		if (!hexColor.StartsWith("#"))
		{
			hexColor = "#" + hexColor;
		}
		return string.Format("<color={0}>{1}</color>", hexColor, text);
	}

	public static string ConvertToColorRichText(Color color, string text)
	{
		string hex = string.Format("#{0:x2}{1:x2}{2:x2}{3:x2}", ToByte(color.r), ToByte(color.g), ToByte(color.b), ToByte(color.a));
		return ConvertToColorRichText(hex, text);
	}

	static int ToByte(float v)
	{
		return Mathf.Clamp(Mathf.RoundToInt(v * 255f), 0, 255);
	}
}
