/*
 * Drives one theme icon on the theme map. Assigning Theme or calling UpdateThemeInfo runs SetData,
 * which shows one of two looks and then a coin-up badge: the closed look carries the unlock
 * condition and open event, and the open look carries the trophy count and contest event. Update
 * calls UpdateTime once per second to refresh the event timers, and an expired event is cleared
 * before SetData runs again. PlayUnLock runs the timed unlock animation and then calls back, and a
 * click plays a short open animation before showing the theme select popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MUThemeStage : MonoBehaviour
{
	public delegate void OnCompleteOpen ();

	/// <summary>
	/// This is how long the click animation runs before the select popup appears.
	/// </summary>
	private const float TWEEN_DURATION = 0.3f;

	[SerializeField]
	private LRThemeNo		themeNo;
	[SerializeField]
	private CanvasGroup		locked;
	[SerializeField]
	private Animator		unLockAnimator;
	[SerializeField]
	private ParticleSystem	unlockIconEffect;
	[SerializeField]
	private Text			unlockConditionText;
	[SerializeField]
	private Animator		iconAnimator;
	[SerializeField]
	private CanvasGroup		stateCanvasGroup;
	[SerializeField]
	private Text			trophyValue;
	[SerializeField]
	private ParticleSystem	openEffect;
	[SerializeField]
	private ParticleSystem	unlockEffect;
	[SerializeField]
	private GameObject		inGameEvent;
	[SerializeField]
	private GameObject		openEventObject;
	[SerializeField]
	private Text			openEventTimerText;
	[SerializeField]
	private Text			openEventRewardText;
	[SerializeField]
	private GameObject		contestEventObject;
	[SerializeField]
	private Text			contestEventTimerText;

	private LRTheme			theme;
	private LRActionEvent	openEvent;
	private LRCompetitionEvent contestEvent;

	/// <summary>
	/// Holds the whole second of Time.timeSinceLevelLoad at the last refresh, so UpdateTime runs on
	/// the first frame of each new second.
	/// </summary>
	private int				lastSecond;
	#region MonoBehaviour
	void Update()
	{
		if ( (int)Time.timeSinceLevelLoad != this.lastSecond )
		{
			this.UpdateTime();
			this.lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}
	#endregion

	public LRTheme Theme
	{
		set
		{
			this.theme = value;
			this.SetData();
		}

		get{ return this.theme; }
	}

	public void PlayUnLock( OnCompleteOpen onComplete, bool updateServer = false )
	{
		StartCoroutine( this.ShowOpen( onComplete, updateServer ) );
	}

	public void OnClickIcon()
	{
		StartCoroutine( this.PlaySelect() );
	}

	public void UpdateThemeInfo( LRTheme theme )
	{
		this.theme = theme;
		this.SetData();
	}

	public LRThemeNo ThemeNo
	{
		get
		{
			return this.themeNo;
		}
	}

	private void SetData()
	{
		this.locked.GetComponent<CanvasRenderer>().SetAlpha(this.theme.locked ? 1f : 0f);

		// A theme still waiting for its unlock animation (the one returned by
		// MUThemeUI.GetOpenTheme) is drawn closed even when it is unlocked. ShowOpen can then
		// reveal it starting from the closed look.
		if (this.theme.locked || this.theme.themeNo == (int)MUThemeUI.GetOpenTheme() )
		{
			this.iconAnimator.Play("closed");
			this.stateCanvasGroup.alpha = 0f;
			this.locked.alpha = 1f;
			this.unlockConditionText.text = string.Format( LRLocalize.GetText( LRLanguage.TextType.TH_MSG_NEED_TROPHY ), GameInfoManager.GetUnlockCondition( this.theme.themeNo ) );
			this.CheckOpenEvent();
		}
		else
		{
			if( this.openEventObject != null )
			{
				this.openEventObject.SetActive(false);
			}
			// The theme that is currently selected idles in the selected animation state.
			if( this.theme.themeNo == (int)GameInfoManager.ThemeNo )
			{
				this.iconAnimator.Play("idle_select");
			}
			else
			{
				this.iconAnimator.Play("idle");
			}
			this.stateCanvasGroup.alpha = 1f;
			this.locked.alpha = 0f;
			this.trophyValue.text = string.Format( "{0}/{1}", this.theme.trophy, this.theme.totalTrophy );
			this.CheckContestEvent();
		}

		this.CheckCoinUpEvent ();
	}

	private IEnumerator ShowOpen ( OnCompleteOpen onComplete, bool updateServer )
	{
		// After 1 s the lock overlay and unlock animation play. 0.75 s later the icon opens, and
		// 0.5 s after that the state panel fades in. The callback therefore comes about 2.25 s
		// after the start, or later if the server is called.
		yield return new WaitForSeconds( 1f );

		GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundUI.ui_theme_unlock ) );
		this.locked.alpha = 1f;
		this.unLockAnimator.Play("Play");
		this.unlockIconEffect.Play( true );
		yield return new WaitForSeconds( 0.75f );

		this.locked.alpha = 0f;
		this.unlockEffect.Play( true );
		this.iconAnimator.speed = 1f;
		this.iconAnimator.SetBool("selected", this.theme.themeNo == (int)GameInfoManager.ThemeNo );
		this.iconAnimator.Play("open");
		yield return new WaitForSeconds( 0.5f );

		this.stateCanvasGroup.GetComponent<STweenAlpha>().Begin( 0, 1f, SimpleTweener.EasingType.LinearEasing );
		this.trophyValue.text = string.Format( "{0}/{1}", this.theme.trophy, this.theme.totalTrophy );
		// With updateServer, the completion callback and the open event notice wait for the
		// OpenTheme response; otherwise they run at once.
		if ( updateServer )
		{
			LRServerAPI.OpenTheme ( this.theme.themeNo, (ResOpenTheme resp) =>
			{
				onComplete();
				this.ShowOpenEvent();
			});
		}
		else
		{
			onComplete();
			this.ShowOpenEvent();
		}
	}

	private IEnumerator PlaySelect ()
	{
		// The event block popup covers input during the animation and is hidden once the select
		// popup is shown.
		MUCommonEventBlockPop.ShowPop();
		if ( !this.theme.locked )
		{
			this.iconAnimator.SetBool("selected", this.theme.themeNo == (int)GameInfoManager.ThemeNo );
			this.iconAnimator.Play("open");
			this.openEffect.Play( true );
			yield return new WaitForSeconds( TWEEN_DURATION );
		}

		MUThemeSelectPop.ShowPop (this.theme);
		MUCommonEventBlockPop.HidePop();
	}

	private void CheckOpenEvent()
	{
		//튜토리얼 이후
		if ( LRTutorialManager.IsDoneTutorial ( LRTutorialType.MENU_LOBBY_BEGINNER_MODE ) )
		{
			this.openEvent = null;
			// SPACE has no case here, so it never gets an open event.
			switch( (LRThemeNo)this.theme.themeNo )
			{
				case LRThemeNo.WEST	 : this.openEvent = GameInfoManager.GetActionEvent ( ActionEventCategory.UNLOCK_WESTERN_THEME ); break;
				case LRThemeNo.FOREST : this.openEvent = GameInfoManager.GetActionEvent ( ActionEventCategory.UNLOCK_FOREST_THEME ); break;
				case LRThemeNo.GHOST  : this.openEvent = GameInfoManager.GetActionEvent ( ActionEventCategory.UNLOCK_GHOST_THEME ); break;
			}

			// The open event shows only inside its pStart to pEnd window, as checked by OnTime,
			// and displays its first reward's amount. Outside the window the field is cleared so
			// that UpdateTime ignores it.
			if ( this.openEvent != null && GameInfoManager.OnTime( this.openEvent.pStart, this.openEvent.pEnd ) )
			{
				this.openEventObject.SetActive( true );
				this.openEventRewardText.text = this.openEvent.rewards[0].amount.ToString();
				this.UpdateTime();
			}
			else
			{
				this.openEventObject.SetActive( false );
				this.openEvent = null;
			}
		}
	}

	private void CheckContestEvent ()
	{
		//튜토리얼 이후
		if ( LRTutorialManager.IsDoneTutorial ( LRTutorialType.MENU_LOBBY_BEGINNER_MODE ) )
		{
			// This check runs only after the beginner lobby tutorial; before that, the contest
			// badge stays hidden.
			this.contestEvent = GameInfoManager.GetCompetitionEvent((LRThemeNo)this.theme.themeNo);
			if (this.contestEvent != null && GameInfoManager.OnTime(this.contestEvent.pStart, this.contestEvent.pEnd))
			{
				this.contestEventObject.SetActive(true);
				this.UpdateTime();
			}
			else
			{
				this.contestEventObject.SetActive(false);
				this.contestEvent = null;
			}
		}
		else
		{
			this.contestEventObject.SetActive( false );
		}
	}

	private void CheckCoinUpEvent ()
	{
		//튜토리얼 이후
		if ( LRTutorialManager.IsDoneTutorial ( LRTutorialType.MENU_LOBBY_BEGINNER_MODE ) )
		{
			LRGameEvent event30 = GameInfoManager.GetGameEvent( GameEventCategory.COIN_30, this.theme.themeNo );
			LRGameEvent event50 = GameInfoManager.GetGameEvent( GameEventCategory.COIN_50, this.theme.themeNo );

			// COIN_30 wins when both coin events are running. COIN_50 shows only when COIN_30 is
			// missing or outside its window.
			if ( event30 != null && GameInfoManager.OnTime( event30.pStart, event30.pEnd) )
			{
				this.inGameEvent.SetActive(true);
				this.inGameEvent.GetComponent<MUInGameEvent>().GameEvent = event30;
			}
			else if ( event50 != null && GameInfoManager.OnTime( event50.pStart, event50.pEnd) )
			{
				this.inGameEvent.SetActive(true);
				this.inGameEvent.GetComponent<MUInGameEvent>().GameEvent = event50;
			}
			else
			{
				this.inGameEvent.SetActive(false);
			}
		}
		else
		{
			this.inGameEvent.SetActive(false);
		}
	}

	private void ShowOpenEvent()
	{
		// Runs after an unlock. A pending open event is cleared and its object hidden, and a
		// common popup tells the player about it in place of the timer.
		if ( this.openEvent != null )
		{
			this.openEventObject.SetActive (false);
			this.openEvent = null;

			MUCommonPopup.ShowPop ( LRLocalize.GetText( LRLanguage.TextType.EV_OPEN_EVENT_WESTERN ), null, null );
		}
	}

	private void UpdateTime()
	{
		if ( this.openEvent != null )
		{
			// When an event has passed its window, it is cleared and SetData re-checks everything,
			// which hides its object. The nested UpdateTime call then ends because the field is
			// null.
			if (GameInfoManager.OnTime(this.openEvent.pStart, this.openEvent.pEnd))
			{
				this.openEventTimerText.text = StringUtil.GetLeftTimeText ( this.openEvent.pEnd );
			}
			else
			{
				this.openEvent = null;
				this.SetData();
			}
		}

		if ( this.contestEvent != null )
		{
			if ( GameInfoManager.OnTime( this.contestEvent.pStart, this.contestEvent.pEnd ) )
			{
				this.contestEventTimerText.text = StringUtil.GetLeftTimeText( this.contestEvent.pEnd );
			}
			else
			{
				this.contestEvent = null;
				// When this theme's contest ends, the shared competition event in GameInfoManager
				// is cleared too.
				GameInfoManager.CompetitionEvent = null;
				this.SetData();
			}
		}

		// The coin badge is re-checked only while it is already shown, so it switches from COIN_30
		// to COIN_50 or hides here. A newly started event appears at the next SetData.
		if( this.inGameEvent.activeSelf )
		{
			LRGameEvent event30 = GameInfoManager.GetGameEvent( GameEventCategory.COIN_30, this.theme.themeNo );
			LRGameEvent event50 = GameInfoManager.GetGameEvent( GameEventCategory.COIN_50, this.theme.themeNo );

			if ( event30 != null && GameInfoManager.OnTime( event30.pStart, event30.pEnd) )
			{
				this.inGameEvent.SetActive(true);
				this.inGameEvent.GetComponent<MUInGameEvent>().GameEvent = event30;
			}
			else if ( event50 != null && GameInfoManager.OnTime( event50.pStart, event50.pEnd) )
			{
				this.inGameEvent.SetActive(true);
				this.inGameEvent.GetComponent<MUInGameEvent>().GameEvent = event50;
			}
			else
			{
				this.inGameEvent.SetActive(false);
			}
		}
	}
}
