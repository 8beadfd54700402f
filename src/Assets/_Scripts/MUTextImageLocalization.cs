/*
 * Replaces the attached Image's sprite with the one assigned for the current language in Start,
 * then resizes the Image to that sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUTextImageLocalization : MonoBehaviour
{
	public Sprite spriteEN;
	public Sprite spriteJA;
	public Sprite spriteKO;
	public Sprite spriteTH;
	public Sprite spriteZH;

	// Use this for initialization
	void Start ()
	{
		Image image = GetComponent<Image>();
		if ( null == image )
		{
			return;
		}

		// A language with no assigned sprite, or one not listed, keeps the sprite already on the
		// Image.
		switch ( MUPreference.GetLanguage() )
		{
		case LRLanguageCode.EN:
			if ( spriteEN != null )
			{
				image.sprite = spriteEN;
			}
			break;
		case LRLanguageCode.JA:
			if ( spriteJA != null )
			{
				image.sprite = spriteJA;
			}
			break;
		case LRLanguageCode.KO:
			if ( spriteKO != null )
			{
				image.sprite = spriteKO;
			}
			break;
		case LRLanguageCode.TH:
			if ( spriteTH != null )
			{
				image.sprite = spriteTH;
			}
			break;
		case LRLanguageCode.ZH:
			if ( spriteZH != null )
			{
				image.sprite = spriteZH;
			}
			break;
		}
		
		// Runs even when no sprite was swapped, so the Image is still resized to its current
		// sprite.
		image.SetNativeSize();


	}

	private void NotFound(LRLanguageCode code)
	{
		CommonDebugLog.LogError( name + "-" + code.ToString()  + " sprite not found" );
	}
}
