/*
 * Switches a tab between its on and off looks by toggling two child objects and, when both tab
 * sprites are assigned, swapping the Image's override sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUTabButton : MonoBehaviour
{
	public GameObject on;
	public GameObject off;

	public Sprite tabOnSprite;
	public Sprite tabOffSprite;

	private Image image;

	public void OnOff(bool on)
	{
		this.on.gameObject.SetActive( on );
		this.off.gameObject.SetActive( !on );

		// The Image is looked up on first use and cached; without an Image only the child objects
		// are toggled.
		if ( null == image )
		{
			image = GetComponent<Image>();
		}

		if ( null !=  image && null != tabOnSprite && null != tabOffSprite )
		{
			image.overrideSprite = on ? tabOnSprite : tabOffSprite;
		}
	}
}
