/*
 * Downloads textures by URL with Unity's WWW and keeps them in memory keyed by URL. GetTexture and
 * LoadCache run one coroutine that answers from the image cache or shares an in-flight request for
 * the same URL, retrying failures. GetTextureOnlyCache never downloads. Callbacks get null for
 * empty URLs or failed downloads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LRProfileCache : GameObjectSingleton<LRProfileCache> {
	private const int RETRY_COUNT = 3;

	public delegate void OnCallBack(Texture2D texture2d, string url);

	private Dictionary<string, Texture2D> imageCache = new Dictionary<string, Texture2D>();
	private Dictionary<string, WWW> requestCache = new Dictionary<string, WWW>();

    public LRProfileCache()
    {
    }

	public void GetTexture(string url, OnCallBack callback) {
		if (string.IsNullOrEmpty(url)) {
			callback(null, url);
			return;
		}

		StartCoroutine(GetTextureCoroutine(url, callback));
	}

	public void GetTextureOnlyCache(string url, OnCallBack callback) {
		if (string.IsNullOrEmpty(url)) {
			callback(null, url);
		} else if (imageCache.ContainsKey(url)) {
			callback(imageCache[url], url);
		} else {
			callback(null, url);
		}
	}



	public void LoadCache(string url)
	{
		if (string.IsNullOrEmpty(url))
			return;

		StartCoroutine(GetTextureCoroutine(url));
	}

	IEnumerator GetTextureCoroutine(string url, OnCallBack callback = null) {
		if (imageCache.ContainsKey(url)) {
			if (callback != null) {
				callback(imageCache[url], url);
			}
		} else {
			WWW request = null;

			int retryTimes = RETRY_COUNT;
			// The download can run up to four times. The count goes 3 to 2, 1, 0 and then -1, and
			// the loop stops when it falls below zero or a download succeeds.
			do
			{
				retryTimes--;

				if (!requestCache.ContainsKey(url)) {
					requestCache[url] = new WWW(url);

				}

				request = requestCache[url];
				yield return request;

				// Only a coroutine still holding the same request removes it, so a newer request
				// started by another caller stays shared.
				if (requestCache.ContainsKey(url) && requestCache[url] == request)
				{
					requestCache.Remove(url);
				}
			} while (request.error != null && retryTimes >= 0);

			// Another coroutine may have stored this URL first, and its texture is kept.
			if (request.error == null && !imageCache.ContainsKey(url))
			{
				imageCache[url] = request.texture;
			}

			if (callback != null)
			{
				callback (imageCache.ContainsKey(url) ? imageCache[url] : null, url);
			}
		}

		yield break;
	}
}
