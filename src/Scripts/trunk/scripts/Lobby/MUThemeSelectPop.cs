/*
 * Shows a popup for one theme with its artwork, description, reward treasures and an enter button.
 * ShowPop gets the instance, and Show stores the theme and runs Initialize. Initialize picks the
 * art, shows the enabled or disabled enter button according to the lock state, and builds one
 * treasure item per material id. Entering saves the chosen theme locally and, when it changed, on
 * the server, then loads the lobby; three of the themes play a cut scene on their first entry. The
 * close and enter handlers do nothing until CompleteShow is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUThemeSelectPop : UEPopup
{
	[SerializeField]
	private GameObject[]	titleImages;
	[SerializeField]
	private GameObject[]	themeImages;
	[SerializeField]
	private Text			themeDescText;
	[SerializeField]
	private Text			obtainInfoText;
	[SerializeField]
	private GridLayoutGroup	treasureGroup;
	[SerializeField]
	private GameObject		treasureItemPrefab;
	[SerializeField]
	private GameObject		enterEnabledButton;
	[SerializeField]
	private GameObject		enterDisabledButton;

	private LRTheme			theme;

	public static void ShowPop ( LRTheme theme )
	{
		LRUIManager.GetInstantiateComponent<MUThemeSelectPop>( UIComponents.MENU_THEME_SELECT_POP ).Show( theme );
	}

	public void Show ( LRTheme theme )
	{
		this.Show ( DEFAULT_TWEEN_DURATION, true );
		this.theme = theme;
		this.Initialize();
	}

	public void OnClickClose ()
	{
        if (!this.CompleteShow)
        {
            return;
        }

		this.Hide ( DEFAULT_TWEEN_DURATION, true );
	}

	public void OnClickEnter ()
	{
		if ( ! this.CompleteShow )
		{
			return;
		}

		// The new theme is set locally before the server call, and loading starts right away. The
		// callback only logs, so the scene change does not wait for the response.
		if ((int)GameInfoManager.ThemeNo != this.theme.themeNo)
		{
			GameInfoManager.ThemeNo = (LRThemeNo)this.theme.themeNo;
			LRServerAPI.SetTheme(delegate(ResBase resp)
			{
				CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo);	
			});
		}
		switch (GameInfoManager.ThemeNo)
		{
			case LRThemeNo.SPACE:
			{
				// The preference flag is written before the cut scene starts, so each of these
				// themes shows its cut scene on the first entry only. Later entries use the normal
				// menu loading.
				if ( MUPreference.GetBool( LRPreferType.SHOW_CUT_SCENE_THEME_2 ) == false )
				{
					MUPreference.SetBool( LRPreferType.SHOW_CUT_SCENE_THEME_2, true );
					MUCutSceneLoading.ShowLoading( LRSceneType.LOBBY, GameInfoManager.ThemeNo );
				}
				else
				{
					MUMenuLoading.ShowLoading( LRSceneType.LOBBY );
				}
			}
				break;
			case LRThemeNo.WEST:
			{
				if ( MUPreference.GetBool( LRPreferType.SHOW_CUT_SCENE_THEME_3 ) == false )
				{
					MUPreference.SetBool( LRPreferType.SHOW_CUT_SCENE_THEME_3, true );
					MUCutSceneLoading.ShowLoading( LRSceneType.LOBBY, GameInfoManager.ThemeNo );
				}
				else
				{
					MUMenuLoading.ShowLoading( LRSceneType.LOBBY );
				}
			}
				break;
			case LRThemeNo.FOREST:
			{
				if ( MUPreference.GetBool( LRPreferType.SHOW_CUT_SCENE_THEME_4 ) == false )
				{
					MUPreference.SetBool( LRPreferType.SHOW_CUT_SCENE_THEME_4, true );
					MUCutSceneLoading.ShowLoading( LRSceneType.LOBBY, GameInfoManager.ThemeNo );
				}
				else
				{
					MUMenuLoading.ShowLoading( LRSceneType.LOBBY );
				}
			}
				break;
			// Themes without a case here, such as GHOST, go straight to the lobby with no cut
			// scene.
			default:
				MUMenuLoading.ShowLoading( LRSceneType.LOBBY );
				break;
		}
	}

	public void OnClickLocked ()
	{
		MUCommonToast.ShowToast ( string.Format( LRLocalize.GetText( LRLanguage.TextType.TH_SELECT_UNLOCK_CONDITION ), GameInfoManager.GetUnlockCondition( this.theme.themeNo ) ), 1.5f );
	}

	private void Initialize ()
	{
		// Array indexes 0 to 3 map to SPACE, WEST, FOREST and GHOST, and any other theme number
		// activates no art.
		switch ( this.theme.themeNo )
		{
			case (int)LRThemeNo.SPACE		 : this.titleImages[0].SetActive ( true ); this.themeImages[0].SetActive( true ); break;
			case (int)LRThemeNo.WEST		 : this.titleImages[1].SetActive ( true ); this.themeImages[1].SetActive( true ); break;
			case (int)LRThemeNo.FOREST		 : this.titleImages[2].SetActive ( true ); this.themeImages[2].SetActive( true ); break;
			case (int)LRThemeNo.GHOST		 : this.titleImages[3].SetActive ( true ); this.themeImages[3].SetActive( true ); break;
		}

		if ( this.theme.locked )
		{
			this.themeDescText.text = string.Format( LRLocalize.GetText( LRLanguage.TextType.TH_SELECT_UNLOCK_CONDITION ), GameInfoManager.GetUnlockCondition( this.theme.themeNo ) );
			this.enterEnabledButton.SetActive( false );
			this.enterDisabledButton.SetActive( true );
		}
		else
		{
			this.enterDisabledButton.SetActive( false );
			this.enterEnabledButton.SetActive( true );
			this.themeDescText.text		= this.theme.desc;
		}
		this.obtainInfoText.text	= string.Format( LRLocalize.GetText( LRLanguage.TextType.TH_SELECT_OBTAIN_DESC ), this.theme.name );

		// An empty list is filled once from the account's materials that have a THEME get info for
		// this theme number. The ids stay on the theme object, so later opens skip this scan.
		if ( this.theme.treasureIds.Count == 0 )
		{
			foreach ( LRMaterial m in GameInfoManager.GetAccount().materials )
			{
				foreach ( LRGetInfo info in m.getInfos )
				{
					if ( (int)info.getType == (int)LRGetType.THEME && info.id == this.theme.themeNo )
					{
						this.theme.treasureIds.Add( m.itemId );
						// The loop stops at the first match, so a material is added only once even
						// if it lists this theme several times.
						break;
					}
				}
			}
		}

		foreach ( int treasure in this.theme.treasureIds )
		{
			GameObject instance			= Instantiate( this.treasureItemPrefab ) as GameObject;
			instance.GetComponent<RectTransform>().SetParent( this.treasureGroup.transform );
			instance.GetComponent<RectTransform>().localScale	= Vector3.one;
			instance.GetComponent<RectTransform>().localPosition = Vector3.zero;
			// Setting TreasureId makes the item load its own icon and grade art.
			instance.GetComponent<MUThemeSelectTreasureItem>().TreasureId = treasure;
		}
	}
}
