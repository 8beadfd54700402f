/*
 * Fills a list of Text components with localized strings once, in Start. Each TextLanguageSet maps
 * one Text to a text type, and four types are formatted with the notification time before display.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[Serializable]
public class TextLanguageSet
{
	public Text textComponent;
	public LRLanguage.TextType textType;

	public void SetText()
	{
		// These four types are passed through GetNotiTime with their localized text; every other
		// type is shown as returned.
		if ( LRLanguage.TextType.QU_DAILY_RESET_TIME == textType ||
		     LRLanguage.TextType.PT_MSG_RESET_TICKET_AT_TIME == textType ||
		     LRLanguage.TextType.SHOP_KEY_GUIDE == textType ||
		     LRLanguage.TextType.LOBBY_PROFILE_INFO_GUIDE_BADGE == textType )
		{
			textComponent.text = LRLocalize.GetNotiTime( LRLocalize.GetText( textType ) );
		}
		else
		{
			textComponent.text = LRLocalize.GetText(textType);
		}
	}
}

public class MUTextLocalization : MonoBehaviour
{
	public List<TextLanguageSet> textSetList;

    /// <summary>
    /// Text is set once; language changes made later do not refresh it.
    /// </summary>
    void Start()
	{
		if ( null != textSetList )
		{
			foreach( TextLanguageSet textSet in textSetList )
			{
				textSet.SetText();
			}
		}
	}

	// Update is called once per frame
	void Update ()
    {

	}
}
