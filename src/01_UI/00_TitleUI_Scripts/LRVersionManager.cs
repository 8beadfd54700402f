/*
 * Reads the build version, build time and asset bundle URL from a text resource at startup and
 * exposes them through static properties. Awake runs the base singleton setup and then fills the
 * three instance fields through LoadVersionInfo. The static getters read those fields through the
 * singleton instance, so they return the loaded values only after Awake has run.
 */
using System;
using UnityEngine;

public class LRVersionManager : GameObjectSingleton<LRVersionManager> {

	public string buildVersion = "1.0.0b";
    public string buildTime = string.Empty;
    public string assetbundleUrl = string.Empty;

	protected override void Awake()
	{
		base.Awake();
		LoadVersionInfo(out buildVersion, out buildTime, out assetbundleUrl);
	}

	/*  
    *   아래의 ver.bytes 파일은 리소스에서 읽는 버전 정보 파일입니다.
    *   포맷은 버전, 빌드 시각, 에셋번들 URL 순서로 3줄 작성.
    *   포맷에 맞지 않으면 ""로 설정됩니다.
	*/
	
	private static readonly string VERFULLPATH = "/01_UI/01_MenuUI/Resources/ver.bytes";
    private static readonly string VERRESPATH = "ver";

    public static string BuildVersion {
		get { return GameObjectSingleton<LRVersionManager>.Instance.buildVersion; }
	}
	
	public static string BuildTime {
		get { return GameObjectSingleton<LRVersionManager>.Instance.buildTime; }
	}

    public static string AssetBundleUrl {
        get { return GameObjectSingleton<LRVersionManager>.Instance.assetbundleUrl; }
    }

    #region build version

    public static void LoadVersionInfo(out string v, out string t, out string u) {
        // All three outputs start empty, so any early return leaves empty strings in place of the
        // serialized defaults such as 1.0.0b.
        v = t = u = string.Empty;

        string[] arrWords;

        try {
            // If the resource is missing, the cast yields null and the text access throws, which
            // the catch turns into an early return. Splitting on CR and LF with empty entries
            // removed yields one entry per nonempty line for both CRLF and LF endings.
            arrWords = (Resources.Load(VERRESPATH) as TextAsset).text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        } catch {
            return;
        }

        // Exactly three nonempty lines are required. A trailing blank line still counts as three,
        // but a fourth nonempty line leaves all values empty.
        if (arrWords == null || arrWords.Length != 3) {
            return;
        }

        v = arrWords[0];
        t = arrWords[1];
        u = arrWords[2];
    }

	#endregion
}
