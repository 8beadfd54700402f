// Stand-in for BundleManager's DownloadManager. This build has no asset bundles: the bundle list is empty and loaded
// at once, so there is nothing to fetch; asking for a bundle that is not in the list records an error for it,
// as BundleManager does. AssetBundleManager then loads everything through Resources.
using System.Collections.Generic;
using UnityEngine;

public class DownloadManager
{
	private static DownloadManager instance;
	private static string manualUrl = string.Empty;

	private readonly BundleData[] builtBundles = new BundleData[0];
	private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

	public static DownloadManager Instance
	{
		get
		{
			if (instance == null)
				instance = new DownloadManager();
			return instance;
		}
	}

	public static void SetManualUrl(string url)
	{
		manualUrl = url;
		Debug.Log("[DownloadManager] bundle url " + manualUrl);
	}

	public bool ConfigLoaded
	{
		get { return true; }
	}

	public BundleData[] BuiltBundles
	{
		get { return builtBundles; }
	}

	public void StartDownload(string url)
	{
		// The list is empty, so every asked-for bundle is unknown.
		errors[url] = "Cannot download " + url + ". No such bundle.";
		Debug.LogError("[DownloadManager] " + errors[url]);
	}

	public WWW GetWWW(string url)
	{
		return null;
	}

	public string GetError(string url)
	{
		string e;
		return errors.TryGetValue(url, out e) ? e : null;
	}

	public float ProgressOfBundles(string[] bundlefiles)
	{
		return 1f;
	}

	public void DisposeWWW(string url)
	{
		// No download ever succeeds, so there is no WWW to dispose.
	}

	public void StopAll()
	{
		// Nothing is ever downloading.
	}

	public void ClearAll()
	{
		errors.Clear();
	}
}
