using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class AssetBundleManager : GameObjectSingleton<AssetBundleManager>
{
	private static readonly string ASSETBUNDLE_EXT = ".assetBundle";
	public	bool	success { get; private set; }
	private static List<CachedBundle>	initBundles = new List<CachedBundle>();
	private static List<CachedBundle>	cachedBundles = new List<CachedBundle>();

	private struct CachedBundle
	{
		public BundleData	bundleData;
		public AssetBundle	assetBundle;

		public CachedBundle(BundleData d, AssetBundle a)
		{
			bundleData = d;
			assetBundle = a;
		}
	}
	private struct DownBundle
	{
		public BundleData	bundleData;
		public float		length;
	}

	public void	ClearAll()
	{
		DownloadManager.Instance.ClearAll();
	}
	public IEnumerator	processAssetbundleDownload()
	{
	    CommonDebugLog.Log("Begin download assetbundle");
		success = false;
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.DownloadProgress, 0f, LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_ASSETBUNDLE_LIST_LOADING));
		while (!DownloadManager.Instance.ConfigLoaded)
			yield return null;

		foreach (CachedBundle c in cachedBundles)
		{
			if (initBundles.Exists(a => a.bundleData.name == c.bundleData.name))
				continue;
			c.assetBundle.Unload(true);
		}
		cachedBundles.Clear();
		foreach (CachedBundle ci in initBundles)
		{
			ci.assetBundle.Unload(true);
			DownloadManager.Instance.DisposeWWW(ci.bundleData.name + ASSETBUNDLE_EXT);
		}
		initBundles.Clear();
		DownloadManager.Instance.StopAll();

		var progressMessage = LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_ASSETBUNDLE_PATCH_LOAD);

		var	builtBundles = DownloadManager.Instance.BuiltBundles;
		string[]	needBundle = new string[builtBundles.Length];
		for (int i = 0; i < builtBundles.Length; ++i)
		{
			needBundle[i] = builtBundles[i].name + ASSETBUNDLE_EXT;
			DownloadManager.Instance.StartDownload(needBundle[i]);
		}

		var waitDisposeBundle = new List<BundleData>();

		for (;;)
		{
			float	progressed = DownloadManager.Instance.ProgressOfBundles(needBundle);
			int	count = 1;
			success = true;
			for (int i = 0; i < needBundle.Length; ++i)
			{
				if (DownloadManager.Instance.GetWWW(needBundle[i]) != null)
					count++;
				else if (DownloadManager.Instance.GetError(needBundle[i]) != null)
				{
					success = false;
					yield break;
				}
				else
					success = false;
			}
			if (count > needBundle.Length)
				count = needBundle.Length;
			UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.DownloadProgress, progressed,
				string.Format("{0} ({1}/{2})", progressMessage, count, needBundle.Length));
			foreach (BundleData b in builtBundles)
			{
				WWW	t = DownloadManager.Instance.GetWWW(b.name + ASSETBUNDLE_EXT);
				if (t == null)
					continue;
				if (initBundles.Exists(a => a.bundleData.name == b.name))
					continue;
				if (IsDependOn(b.name, "static")
				|| IsDependOn("static", b.name))
				{
					initBundles.Add(new CachedBundle(b, t.assetBundle));
					t.Dispose();
				}
				else if (!waitDisposeBundle.Contains(b))
				{
					t.assetBundle.Unload(true);
					t.Dispose();
					waitDisposeBundle.Add(b);
				}
			}
			yield return null;
			if (success)
			{
				foreach (BundleData b in waitDisposeBundle)
					DownloadManager.Instance.DisposeWWW(b.name + ASSETBUNDLE_EXT);
				success = true;
				CommonDebugLog.Log("End download assetbundle");
				break;
			}
		}

		yield break;
	}

	public IEnumerator	LoadAssetBlock(bool ingame_asset)
	{
		foreach (CachedBundle c in cachedBundles)
		{
			if (initBundles.Exists(a => a.bundleData.name == c.bundleData.name))
				continue;
			c.assetBundle.Unload(true);
		}

		var	depList = new List<string>();
		if (!ingame_asset)
		{
			GetDependList("menu", depList);
		}
		else
		{
			GetDependListByStage(depList);
		}
		for (int i = 0; i < depList.Count; ++i)
		{
			depList[i] += ASSETBUNDLE_EXT;
			DownloadManager.Instance.StartDownload(depList[i]);
		}

		for (;;)
		{
			yield return null;
			bool	success = true;
			foreach (string d in depList)
			{
				if (DownloadManager.Instance.GetWWW(d) == null)
				{
					if (DownloadManager.Instance.GetError(d) != null)
						yield break;
					success = false;
					break;
				}
			}
			if (success)
			{
				cachedBundles = new List<CachedBundle>();
				BundleData[] builtBundles = DownloadManager.Instance.BuiltBundles;
				for (int i = 0; i < builtBundles.Length; ++i)
				{
					BundleData	b = builtBundles[i];
					string	n = b.name + ASSETBUNDLE_EXT;
					WWW	t = DownloadManager.Instance.GetWWW(n);
					if (t == null)
						continue;
					if (initBundles.Exists(a => a.bundleData.name == b.name))
						continue;
					cachedBundles.Add(new CachedBundle(b, t.assetBundle));
					DownloadManager.Instance.DisposeWWW(n);
				}

				cachedBundles.AddRange(initBundles);

				if (!ingame_asset)
					System.GC.Collect();
				yield return null;
				yield break;
			}
		}
	}

	public static void	SetCDNUrl(string url)
	{
		bool	android = false;
		bool	low_texture = false;

		android = true;   // Android版じゃない場合でも取得するassetbundleはandroidのみに統一
		low_texture = false;

		string	final_url = MakeCDNUrl(url, android, low_texture);

		DownloadManager.SetManualUrl(final_url);
	}

	public static string	MakeCDNUrl(string url, bool android, bool low_texture)
	{
		if (android)
			url += "/Android";
		else
			url += "/IOS";
		if (low_texture)
			url += "_low";
		return url;
	}

	public static Object	ResourcesLoad<T>(string loadResource)
	{
		if (GameObjectSingleton<AssetBundleManager>._inst == null || cachedBundles == null)
		{
			CommonDebugLog.LogWarning("Very Init : " + loadResource);
			return Resources.Load(loadResource, typeof(T));
		}

		string	bundleKey = System.IO.Path.GetFileName(loadResource);
		foreach (CachedBundle c in cachedBundles)
		{
			if (c.assetBundle.Contains(bundleKey))
			{
				Object o = c.assetBundle.Load(bundleKey, typeof(T));
				if (o != null)
					return o;
			}
		}
		// assetBundlesに乗っていないリソースも存在するので、乗っていないデバッグ時には警告を吐いて、Resources.Loadで読み込みを実施する
		if (!Application.isEditor)
		{
			CommonDebugLog.LogWarning("Not on bundle : " + loadResource);
		}
		return Resources.Load(loadResource, typeof(T));
	}

	public static Object	ResourcesLoad(string loadResource)
	{
		return ResourcesLoad<Object>(loadResource);
	}

	public static Sprite	ResourcesLoadSprite(string dirname, string filename)
	{
		string	path = dirname + "/"+filename;
		return ResourcesLoad<Sprite>(path) as Sprite;
	}

	public static Font	ResourcesLoadFont(string loadResource)
	{
		return ResourcesLoad<Font>(loadResource) as Font;
	}

	public static Sprite[]	ResourcesLoadSprites(string loadResource)
	{
		int	i, j;
		string	path;

		var	ret = new List<Sprite>();
		foreach (CachedBundle c in cachedBundles)
		{
			if (c.bundleData.includs.Count != 1)	// atlasとindividual
				continue;
			path = c.bundleData.includs[0].Replace('\\', '/');
			i = path.LastIndexOf("/resources/", System.StringComparison.OrdinalIgnoreCase);
			if (i < 0)
				continue;
			path = path.Substring(i + "/resources/".Length);
			i = path.LastIndexOf('/');
			j = path.LastIndexOf('.');
			if (i < j)
				path = path.Substring(0, j);
			if (string.Compare(path, loadResource, true) != 0)
				continue;
			foreach (Object o in c.assetBundle.LoadAll())
			{
				Sprite	t = o as Sprite;
				if (t != null)
					ret.Add(t);
			}
		}
		if (ret.Count > 0)
			return ret.ToArray();
		return Resources.LoadAll<Sprite>(loadResource);
	}
	[System.Diagnostics.ConditionalAttribute("UNITY_EDITOR")]
	public static void	resetPrefabShader(GameObject prefab)
	{
		if (prefab == null)
			return;
		Renderer[] renderers = prefab.GetComponentsInChildren<Renderer>(true);
		foreach (Renderer renderer in renderers)
		{
			if (renderer.sharedMaterials == null)
				continue;
			foreach (Material mat in renderer.sharedMaterials)
			{
				if (mat != null && mat.shader != null)
					mat.shader = Shader.Find(mat.shader.name);
			}
		}
	}

	private bool	IsDependOn(string name, string parent)
	{
		var	bundles = DownloadManager.Instance.BuiltBundles;
		BundleData	bundle = System.Array.Find<BundleData>(bundles, a => a.name == name);
		while (bundle != null)
		{
			if (bundle.name == parent)
				return true;

			bundle = System.Array.Find<BundleData>(bundles, a => a.name == bundle.parent);
		}
		return false;
	}
	private void	GetDependList(string bname, List<string> bundleList)
	{
		foreach (BundleData b in DownloadManager.Instance.BuiltBundles)
		{
			if (b.name == bname)
			{
				if (b.children.Count == 0)
				{
					bundleList.Add(bname);
				}
				else
				{
					foreach (string c in b.children)
						GetDependList(c, bundleList);
				}
			}
		}
	}
	private void	GetDependListByStage(List<string> depList)
	{
		int	themeNo;

		switch (InGameParameters.InGameMode)
		{
		case LRInGameMode.INGAME_MODE_NORMAL:
			themeNo = InGameParameters.ThemeId;
			break;
		case LRInGameMode.INGAME_MODE_STAGEMISSION:
		{
			LRChapter	chapter = GameInfoManager.GetChapter(InGameParameters.StageInfo.chapterId);
			themeNo = (int)chapter.themeNo;
			break;
		}
		case LRInGameMode.INGAME_MODE_PARTYTIME:
			themeNo = 101;
			break;
		case LRInGameMode.INGAME_MODE_TUTORIAL:
		case LRInGameMode.INGAME_MODE_FREECHARACTER:
		default:
			themeNo = 0;
			break;
		}
		if (themeNo < 101)
			themeNo++;

		BundleData[]	bundles = DownloadManager.Instance.BuiltBundles;
		GetDependList("ingame", depList);
		for (int i = depList.Count - 1; i >= 0; i--)
		{
			BundleData	bundle = System.Array.Find<BundleData>(bundles, x => x.name == depList[i]);
			while (bundle != null)
			{
				if (bundle.name.StartsWith("ingame_97_Stage_"))
				{
					int		val;

					if (int.TryParse(bundle.name.Substring("ingame_97_Stage_".Length), out val))
						if (val != themeNo)
							depList.RemoveAt(i);
					break;
				}
				bundle = System.Array.Find<BundleData>(bundles, x => x.name == bundle.parent);
			}
		}
	}
}
