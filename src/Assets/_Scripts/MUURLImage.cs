/*
 * Loads an image for a RawImage from a profile cache by URL. Each request hides the image and
 * records the URL. The callback shows the texture only if it answers the latest URL and has a
 * positive size.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUURLImage : MonoBehaviour
{
	private string requestURL;
	private RawImage image;

	public void SetImageURL( string imageUrl )
	{
		if ( null == image )
		{
			image = GetComponent<RawImage>();
		}
		
		// Hidden until a usable texture arrives, so the previous image does not stay visible
		// during loading.
		image.enabled = false;

		requestURL = imageUrl;
		GameObjectSingleton<LRProfileCache>.Instance.GetTexture( imageUrl, new LRProfileCache.OnCallBack(OnCallBack) );
	}

	public void SetImageURLOnlyCache( string imageUrl )
	{
		if ( null == image )
		{
			image = GetComponent<RawImage>();
		}
		
		image.enabled = false;
		
		requestURL = imageUrl;
		GameObjectSingleton<LRProfileCache>.Instance.GetTexture( imageUrl, new LRProfileCache.OnCallBack(OnCallBack) );
	}

	private void OnCallBack(Texture2D texture , string url)
	{
		// URL이 다르면 무시 ( 이미 다른 요청으로 덮어쓰여짐 )
		if ( false == requestURL.Equals( url ) )
		{
			return;
		}

		// Missing or zero-size textures leave the image hidden with no texture.
		if ( null != texture && 0 < texture.width && 0 < texture.height )
		{
			image.enabled = true;
			image.texture = texture;
		}
        else
        {
            image.enabled = false;
            image.texture = null;
        }
	}
}
