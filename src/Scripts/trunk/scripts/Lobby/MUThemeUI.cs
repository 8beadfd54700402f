/*
 * Builds the theme map scene. Start fills every stage from the account's themes, may show the
 * theme tutorial and starts the theme music. A static theme number, set through SetOpenTheme and
 * cleared by Reset, tells the next SetData to play that stage's unlock animation. MUThemeStage
 * also reads this number to draw that stage closed until then. The back button loads the lobby
 * once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MUThemeUI : MonoBehaviour
{
	[SerializeField]
	private MUThemeStage[] stages;
	[SerializeField]
	private GameObject[] invisibleStages;
	[SerializeField]
	private Text			trophyCountText;

	private bool			backClicked;

	/// <summary>
	/// This is static, so it survives scene loads; NONE means no unlock animation is pending.
	/// </summary>
	private static LRThemeNo openTheme = LRThemeNo.NONE;

	public static void SetOpenTheme ( LRThemeNo themeNo )
	{
		openTheme = themeNo;
	}
	public static LRThemeNo GetOpenTheme ()
	{
		return openTheme;
	}

	public static void Reset()
	{
		openTheme = LRThemeNo.NONE;
	}

	#region MonoBehaviour

	void Start ()
	{
		CommonDebugLog.Log ( "MUThemeUI Start 1" );
		this.SetData();
		CommonDebugLog.Log ( "MUThemeUI Start 2" );

		if ( GameInfoManager.GetTheme( LRThemeNo.SPACE ).locked )
		{
			LRTutorialManager.CheckAndShow( LRTutorialType.MENU_COND_THEME );
		}
		CommonDebugLog.Log ( "MUThemeUI Start 3" );

		this.StartCoroutine( this.PlaySound () );
		CommonDebugLog.Log ( "MUThemeUI Start 4" );
	}

	#endregion

	public void OnClickBack ()
	{
		// Repeated clicks are ignored while the lobby loads, and any pending unlock is cleared.
		if ( backClicked )
		{
			return;
		}

		this.backClicked = true;
		Reset();
		MUMenuLoading.ShowLoading( LRSceneType.LOBBY );
	}

	private void SetData ()
	{
		for ( int i = 0; i < this.stages.Length; ++i )
		{
			CommonDebugLog.Log ( "MUThemeUI SetData this.stages " + i );
			// stages and invisibleStages are parallel by index. When a stage's theme number is not
			// in the account, both of its objects are left as they are.
			LRTheme theme = GameInfoManager.GetAccount().themes.Find( (LRTheme t ) => {return t.themeNo == (int)stages[i].ThemeNo;});
			if ( theme != null )
			{
				if ( theme.visible )
				{
					this.stages[i].gameObject.SetActive( true );
					this.stages[i].Theme = theme;
					this.invisibleStages[i].SetActive(false);
				}
				else
				{
					this.stages[i].gameObject.SetActive( false );
					this.invisibleStages[i].SetActive(true);
				}
			}

			string trophy = UETool.ConvertToColorRichText( "#ffee22", GameInfoManager.GetAccount().trophy.ToString() );
			this.trophyCountText.text = string.Format( LRLocalize.GetText( LRLanguage.TextType.TP_HAVING ), trophy );
		}

		if ( openTheme != LRThemeNo.NONE )
		{
			for( int i = 0; i < this.stages.Length; i++ )
			{
				if( this.stages[i].Theme != null && this.stages[i].Theme.themeNo == (int)openTheme )
				{
					MUCommonEventBlockPop.ShowPop();
					// The callback clears the pending theme before SetData runs again, so the
					// second pass draws the stage open and plays no animation. The server is not
					// called here.
					stages[i].PlayUnLock( () =>
					{
						Reset();
						LRTutorialManager.CheckAndShow( LRTutorialType.MENU_COND_SPACE_OPEN );
						this.SetData();
						MUCommonEventBlockPop.HidePop();
					}, false );
				}
			}
		}
	}

	private IEnumerator PlaySound ()
	{
		string sound = ContainerDataSoundString.GetSoundString( eSoundBGM.bgm_ui_theme );
		// When a different BGM or none is playing, PlayBGM is retried each frame, starting one
		// frame after Start, until CurrentBGM is set.
		if ( GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null || GameObjectSingleton<SoundManager>.Instance.CurrentBGM.name.Equals( sound ) == false )
		{
			do
			{
				yield return null;
				GameObjectSingleton<SoundManager>.Instance.PlayBGM( sound );
			} while( GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null );
		}
	}
}
