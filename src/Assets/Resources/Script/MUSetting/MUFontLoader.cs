using UnityEngine;
using UnityEngine.UI;

// Sets the font of the texts under this object to the font of the chosen language.
public class MUFontLoader : MonoBehaviour
{
	[SerializeField]
	private Font fontJA;
	[SerializeField]
	private Font fontEN;
	[SerializeField]
	private Font fontKO;
	[SerializeField]
	private Font fontTH;
	[SerializeField]
	private Font fontZH;

	void Start()
	{
		Reload();
	}

	public void Reload()
	{
		Font font = GetFont(MUPreference.GetLanguage());
		if (font == null)
		{
			return;
		}
		foreach (Text text in GetComponentsInChildren<Text>(true))
		{
			text.font = font;
		}
	}

	private Font GetFont(LRLanguageCode code)
	{
		switch (code)
		{
		case LRLanguageCode.JA:
			return fontJA;
		case LRLanguageCode.KO:
			return fontKO;
		case LRLanguageCode.TH:
			return fontTH;
		case LRLanguageCode.ZH:
			return fontZH;
		default:
			return fontEN;
		}
	}
}
