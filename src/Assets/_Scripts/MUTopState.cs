/*
 * Drives the top bar showing heart or key tickets, coin and ruby. Start fills the counters from
 * the account, runs UpdateTime and subscribes to currency and action-event updates. Update
 * animates count changes and calls UpdateTime and CheckEvent once per whole second. UpdateTime
 * chooses between an unlimited-ticket countdown, a local display refresh, or a server request when
 * the regeneration time has passed; the onUpdating flag, shared by both ticket types, blocks
 * overlapping requests. Static helpers act on the last started instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUTopState : MonoBehaviour
{
	#region Member

	public enum GameTicketType
	{
		HEART,
		KEY
	}

	/// <summary>
	/// Only one ticket type is shown, chosen by setting the matching canvas to full alpha and the
	/// other to zero.
	/// </summary>
	[SerializeField] private GameTicketType ticketType;
    
    [SerializeField] private CanvasGroup keyCanvas;
	[SerializeField] private Text keyText;
    
    [SerializeField] private CanvasGroup heartCanvas;
	[SerializeField] private Text heartText;
	[SerializeField] private Text heartTimeText;

	[SerializeField] private Text coinText;
	[SerializeField] private Text rubyText;

	[SerializeField] private GameObject settingButton;
	
	[SerializeField] private GameObject heartEvent;
	[SerializeField] private GameObject keyEvent;
	[SerializeField] private GameObject coinEvent;
	[SerializeField] private GameObject rubyEvent;
	[SerializeField] private GameObject rubyLimitedEvent;

	[SerializeField] private Image heartImage;
	[SerializeField] private Image heartUnlimitedImage;

	[SerializeField] private Image keyImage;
	[SerializeField] private Image keyUnlimitedImage;

	[SerializeField] private Camera camera; 

	private TweenLerp<int> coinCountTweenValue;
	private TweenLerp<int> rubyCountTweenValue;

	/// <summary>
	/// Number currently displayed; tweens start from it, so a new change arriving mid-animation
	/// continues from the shown value.
	/// </summary>
	private int lastCoinCount = 0;
	private int lastRubyCount = 0;

    private float tweenDuration = 0.4f;
	private SimpleTweener coinCountTween = new SimpleTweener();
	private SimpleTweener rubyCountTween = new SimpleTweener();
	/// <summary>
	/// True while a cool-time request is in flight; UpdateTime and both request methods return
	/// early during that time.
	/// </summary>
	private bool onUpdating;
	/// <summary>
	/// Whole second of level time when UpdateTime last ran, used to refresh the time once per
	/// second.
	/// </summary>
	private int lastSecond;

	/// <summary>
	/// Set in Start, so the static camera and setting-button methods require an instance to have
	/// started.
	/// </summary>
	private static MUTopState instance;

	#endregion

	// Use this for initialization
	private void Start()
	{
		instance = this;

		// Without an account the counters are left untouched, but the listeners are still
		// registered.
		if(null != GameInfoManager.GetAccount())
		{
		    keyCanvas.alpha = ticketType == GameTicketType.KEY ? 1f : 0f;
		    heartCanvas.alpha = ticketType == GameTicketType.HEART ? 1f : 0f;

			keyText.text = string.Format("{0}/{1}", GameInfoManager.GetAccount().key, GameInfoManager.KeyCooltimeItem.maxAmount );
			SetCoinCount( GameInfoManager.GetAccount().coin );
			SetRubyCount( GameInfoManager.GetAccount().ruby );
		    
		    UpdateHeartInfo();
		    UpdateKeyInfo();
		    
		    UpdateTime();
		}
	    
        UIEventManager.RegisterListener( UIEventManager.EVENTTYPE.UpdateCurrencyState, UpdateCountValues );
		UIEventManager.RegisterListener( UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateActionEvents );
	}

	void OnDestroy()
	{
        UIEventManager.UnregisterListener( UIEventManager.EVENTTYPE.UpdateCurrencyState, UpdateCountValues );
		UIEventManager.UnregisterListener( UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateActionEvents );
	}
    
	// Update is called once per frame
	void Update()
	{
		if ( false == coinCountTween.Completed )
		{
			coinCountTween.Update( Time.deltaTime );
			SetCoinCount( coinCountTweenValue.Value );
		}

		if ( false == rubyCountTween.Completed )
		{
			rubyCountTween.Update( Time.deltaTime );
			SetRubyCount( rubyCountTweenValue.Value );
		}
	    
        // 타임 업데이트
        if ( lastSecond != (int)Time.timeSinceLevelLoad )
		{
			UpdateTime();
			CheckEvent();
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}


	public static void SetCameraDepth( float depth )
	{
		instance.camera.depth = depth;
	}

	private static float DEFAULT_CAMERA_DEPTH = 41f;
	public static void ResetCameraDepth()
	{
		instance.camera.depth = DEFAULT_CAMERA_DEPTH;
	}


	public static void HideSettingButton()
	{
		instance.settingButton.SetActive( false );
	}

	public static void ShowSettingButton()
	{
		instance.settingButton.SetActive( true );
	}

	#region 클릭 이벤트

    public void OnClickHeart()
	{
		if ( GameTicketType.HEART == ticketType )
		{
			// A positive date means an unlimited-heart period is recorded, so a toast is shown
			// instead of opening the shop.
			if(GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_HEART).date > 0)
			{
				MUCommonToast.ShowToast( LRLocalize.GetText( LRLanguage.TextType.EV_SPECIAL_ALREADY_USING ), 1.5f );
			}
			else
			{
				MUCommonShopPop.ShowShop( MUShopTabType.HEART, 40, false );
			}
		}
		else if ( GameTicketType.KEY == ticketType )
		{
			if(GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY).date > 0)
			{
				MUCommonToast.ShowToast( LRLocalize.GetText( LRLanguage.TextType.EV_SPECIAL_ALREADY_USING ), 1.5f );
			}
			else
			{
				MUCommonShopPop.ShowShop( MUShopTabType.KEY, 40, false );
			}
		}
	}

	public void OnClickCoin()
	{
		MUCommonShopPop.ShowShop( MUShopTabType.COIN, 40, false );
    }

	public void OnClickRuby()
	{
		MUCommonShopPop.ShowShop( MUShopTabType.RUBY, 40, false );
    }

	public void OnClickSetting()
	{
		MUSettingPop.ShowPop();
	}

	#endregion

	#region 하트 정보
	/// <summary>
	/// Shows MAX when hearts are at or above the cap; otherwise shows the time left until the next
	/// heart.
	/// </summary>
	private void UpdateHeartInfo()
	{
		heartText.text = GameInfoManager.GetAccount().heart.ToString("n0");
		if(GameInfoManager.GetAccount().heart >= GameInfoManager.HeartCooltimeItem.maxAmount)
			heartTimeText.text = "MAX";
		else
			heartTimeText.text = StringUtil.GetLeftTimeTextShort(GameInfoManager.GetCoolTime(LRCoolTimeItemType.HEART).date);
	}

	/// <summary>
	/// 일정 주기마다 서버와 통신하여 하트 카운트 갱신 및 UI 갱신
	/// </summary>
	private void RequestUpdateHeartTime()
	{
		if ( onUpdating )
		{
			return;
		}
		onUpdating = true;

		// The account data is not updated in this method; UpdateHeartInfo reads the account after
		// the response arrives.
		LRServerAPI.GetCoolTimeItemInfo( 110003, (resp) =>
		    {
				onUpdating = false;
				UpdateHeartInfo ();
			} );
    }
	#endregion

	#region 열쇠 정보

	private void UpdateKeyInfo()
	{
		keyText.text = string.Format("{0}/{1}", GameInfoManager.GetAccount().key, GameInfoManager.KeyCooltimeItem.maxAmount);
	}

	private void RequestUpdateKeyTime()
	{
		if ( onUpdating )
		{
			return;
		}
		onUpdating = true;

		LRServerAPI.GetCoolTimeItemInfo( 110005, (resp) =>
		{
			onUpdating = false;
			UpdateKeyInfo();
		} );
	}
	#endregion

	#region 화폐 정보

	/// <summary>
	/// Updates the label and remembers the value as the start point for the next tween.
	/// </summary>
	private void SetCoinCount( int count )
	{
		coinText.text = count.ToString("n0");
		lastCoinCount = count;
	}

	private void SetRubyCount( int count )
	{
		rubyText.text = count.ToString("n0");
		lastRubyCount = count;
	}

	/// <summary>
	/// Tweens each currency from the shown value to the account value over 0.4 seconds, for example
	/// coin from 100 to 500.
	/// </summary>
	private void UpdateCountValues( UIEventManager.EVENTTYPE type, params EventParam[] pars )
	{
		UpdateTime();

        // Coin
        int coin = GameInfoManager.GetAccount().coin;
		coinCountTween.Reset( tweenDuration, EasingObject.LinearEasing);
		coinCountTweenValue = coinCountTween.CreateTween( lastCoinCount, coin );
        
        // Ruby
        int ruby = GameInfoManager.GetAccount().ruby;
		rubyCountTween.Reset( tweenDuration, EasingObject.LinearEasing);
		rubyCountTweenValue = rubyCountTween.CreateTween( lastRubyCount, ruby );
	}
	#endregion

	#region 이벤트 갱신
	private void UpdateActionEvents( UIEventManager.EVENTTYPE type, params EventParam[] pars )
	{
		CheckEvent();
	}

	/// <summary>
	/// The heart and key sale badges appear only for the displayed ticket type; the coin badge
	/// depends only on its event.
	/// </summary>
	private void CheckEvent()
	{
		heartEvent.SetActive( GameTicketType.HEART == ticketType && GameInfoManager.IsGameEventOn( GameEventCategory.HEART_SALE ) );
		keyEvent.SetActive( GameTicketType.KEY == ticketType && GameInfoManager.IsGameEventOn( GameEventCategory.KEY_SALE ) );
		coinEvent.SetActive( GameInfoManager.IsGameEventOn( GameEventCategory.COIN_SALE ) );

		// 특별 상점 루비 이벤트가 있을 경우
		LRActionEvent rubyEventInfo = GameInfoManager.GetActionEvent( ActionEventCategory.PURCHASE_FIRST_RUBY_BY_CASH );
		// An unfinished first-ruby-purchase event takes priority and hides the normal ruby sale
		// badge.
		if ( null != rubyEventInfo && rubyEventInfo.completeYn == false )
		{
			rubyLimitedEvent.SetActive( true );
			rubyEvent.SetActive( false );
		}
		else
		{
			rubyLimitedEvent.SetActive( false );
			rubyEvent.SetActive( GameInfoManager.IsGameEventOn( GameEventCategory.RUBY_SALE ) );
		}
	}
	#endregion

	#region Time

    /// <summary>
    /// Dates and currentMillis are compared as millisecond timestamps.
    /// </summary>
    private void UpdateTime()
    {
		CheckEvent();
        
        long currentMillis = GameInfoManager.CurrentMillis.Millis;

		if ( GameTicketType.HEART == ticketType )
		{
            long unlimited_heart = GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_HEART).date;

			if(unlimited_heart > 0)
            {
				// A future end time shows the unlimited icon and its countdown in place of the
				// count.
				if(unlimited_heart > currentMillis)
				{
					heartText.text = string.Empty;

					heartImage.enabled = false;
					heartUnlimitedImage.enabled = true;
					heartTimeText.text = StringUtil.GetLeftTimeTextShort(GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_HEART).date);
				}
                else
                {
					heartImage.enabled = true;
					heartUnlimitedImage.enabled = false;
					// An expired unlimited period is cleared in the local cool-time data, so later
					// passes take the normal branch.
					GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_HEART).date = 0;
					UpdateHeartInfo();
				}
			}
            else
            {
				// While a request is pending, the icon and text are left as they are until the
				// callback refreshes them.
				if ( onUpdating )
				{
					return;
				}

				heartImage.enabled = true;
				heartUnlimitedImage.enabled = false;

				// Below the cap with the regeneration time already passed, the server is asked for
				// fresh cool-time data; otherwise the display is refreshed locally.
				if(GameInfoManager.GetAccount().heart < GameInfoManager.HeartCooltimeItem.maxAmount)
				{
					if(GameInfoManager.GetCoolTime(LRCoolTimeItemType.HEART).date < currentMillis)
					{
						RequestUpdateHeartTime();
					}
					else
					{
						UpdateHeartInfo();
					}
				}
                else
                {
					UpdateHeartInfo();
				}
			}
		}
		else if ( GameTicketType.KEY == ticketType )
		{
            long unlimited_key = GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY).date;

            if (unlimited_key > 0)
            {
				if(unlimited_key > currentMillis)
				{
					keyImage.enabled = false;
					keyUnlimitedImage.enabled = true;
					keyText.text = StringUtil.GetLeftTimeTextShort(unlimited_key);
				}
				else
				{
					keyImage.enabled = true;
					keyUnlimitedImage.enabled = false;
					GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY).date = 0;
					keyText.text = string.Format("{0}/{1}", GameInfoManager.GetAccount().key, GameInfoManager.KeyCooltimeItem.maxAmount);
				}
			} else
            {
				if ( onUpdating )
				{
					return;
				}

				keyImage.enabled = true;
				keyUnlimitedImage.enabled = false;

                // Unlike hearts, keys are not checked against their maximum, so a passed key time
                // always triggers a request.
                if (GameInfoManager.GetCoolTime(LRCoolTimeItemType.KEY).date < currentMillis)
                {
                    RequestUpdateKeyTime();
                }
                else
                {
                    UpdateKeyInfo();
                }
            }
		}
    }
	#endregion
}
