/*
 * Shows one shared message popup, either plain text or text with a reward amount and icon, and
 * forwards okay and cancel clicks to optional callbacks. ShowPop reuses an existing instance or
 * instantiates one, then stores the message, reward and callbacks. Show then starts the tween, and
 * InitUI picks the text and button layout from which of those values are set. Hiding ends in
 * Destroy, so each hide ends the instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 보상 획득시 정산 팝업 (아이템, 효과 모두 표시 가능)
/// </summary>
public class MUCommonPopup : UEPopup
{
    #region constant field
    private const string REWARD_SYMBOL_NAME_PREFIX = "common_pop_icon_";
    private const string USER_EFFECT_ICON_NAME_FORMAT = "theme_pop_boost_item_{0}";
    private const float TWEEN_DURATION = 0.4f;
    #endregion

    #region Attribute
    [SerializeField]
    private string msgTextData;
    [SerializeField]
    private LRReward reward;
    [SerializeField]
    private Text textSingle;
    [SerializeField]
    private Text textWithValue;
    [SerializeField]
    private Text valueText;
    [SerializeField]
    private Image valueIcon;
    [SerializeField]
    private GameObject okaySingleButton;
    [SerializeField]
    private GameObject okayDualButton;
    [SerializeField]
    private GameObject cancelButton;
    [SerializeField]
    private ParticleSystem paperEffect;

    private OnOkayDelegate onOkayDelegate;
    private OnCancelDelegate onCancelDelegate;
    #endregion

    #region delegate
    public delegate void OnOkayDelegate();
    public delegate void OnCancelDelegate();
    #endregion

    #region Methods
    public static UEPopup ShowPop( string msg, OnOkayDelegate okayDelegate = null, OnCancelDelegate cancelDelegate = null )
    {
        return ShowPop( msg, null, false, okayDelegate, cancelDelegate );
    }

    public static UEPopup ShowPop( string msg, LRReward reward, bool showEffect = false, OnOkayDelegate okayDelegate = null, OnCancelDelegate cancelDelegate = null )
    {
        // An instance already in the scene is reused, so a second call replaces its message and
        // callbacks instead of stacking another popup.
        MUCommonPopup popup = FindObjectOfType<MUCommonPopup>( );
        if ( popup == null )
        {
            popup = LRUIManager.GetInstantiateComponent<MUCommonPopup>( UIComponents.MENU_CM_POP );
        }

        if ( popup != null )
        {
            popup.msgTextData = msg;
            popup.reward = reward;
            popup.onOkayDelegate = okayDelegate;
            popup.onCancelDelegate = cancelDelegate;

            popup.Show( showEffect );

            return popup;
        }

        return null;
    }
    #endregion

    #region Override Methods
    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnCompleteHide( object[] onCompleteParms )
    {
        base.OnCompleteHide( null );

        // Because the popup is destroyed on hide, the next ShowPop finds no instance and creates a
        // fresh one.
        Destroy( gameObject );
    }

    protected override void OnCompleteShow( object[] onCompleteParms )
    {
        base.OnCompleteShow( onCompleteParms );
        MUCommonEventBlockPop.HidePop( );
    }
    #endregion

    #region Interface Methods
    public void OnClickOkay( )
    {
        // Hide comes before the callback, so a callback that opens another popup, such as the
        // shop, does so while this one is already closing.
        Hide( DEFAULT_TWEEN_DURATION, true );

        if ( onOkayDelegate != null )
        {
            onOkayDelegate( );
        }
    }

    public void OnClickCancel( )
    {
        Hide( DEFAULT_TWEEN_DURATION, true );

        if ( onCancelDelegate != null )
        {
            onCancelDelegate( );
        }
    }
    #endregion

    #region public Methodws
    public void InitUI( )
    {
        // A null reward shows the plain text; otherwise the text-with-value row shows. The single
        // okay button appears whenever no cancel callback is given. The cancel button needs a
        // cancel callback, and the dual okay needs both callbacks. Example: with okay and cancel
        // both set, the dual okay and cancel show; with neither set, only the single okay shows.
        textSingle.gameObject.SetActive( reward == null );
        textWithValue.gameObject.SetActive( reward != null );

        okaySingleButton.SetActive( onCancelDelegate == null );
        okayDualButton.SetActive( onOkayDelegate != null && onCancelDelegate != null );
        cancelButton.SetActive( onCancelDelegate != null );

        if ( reward != null )
        {
            textWithValue.text = msgTextData;
            // The n0 format adds group separators and drops decimals, so under an English culture
            // 12500 becomes 12,500.
            valueText.text = reward.amount.ToString( "n0" );

            SetRewardIcon( valueIcon, reward );
        }
        else
        {
            textSingle.text = msgTextData;
        }
    }

    public void Show( bool showPaperEffect = false )
    {
        Show( TWEEN_DURATION, true );

        // InitUI runs after the tween starts and reads the fields that ShowPop set just before.
        InitUI( );

        if ( showPaperEffect )
        {
            paperEffect.Play( true );
            GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundUI.ui_common_v_cheer ) );
        }
    }
    #endregion

    private void SetRewardIcon( Image icon, LRReward reward )
    {
        // Each category picks a sprite source and a scale; CHARACTER and any unlisted category
        // leave the icon's sprite and scale as they were.
        switch ( reward.category )
        {
            case ItemCategory.CHARACTER:
                break;

            case ItemCategory.TICKET:
                icon.overrideSprite = MURewardSpriteManager.GetSprite( MURewardSpriteManager.RewardSpriteType.Common, reward, string.Empty );
                icon.transform.localScale = new Vector3( 0.6f, 0.6f, 0.6f );
                break;

            case ItemCategory.CURRENCY:
                icon.overrideSprite = MURewardSpriteManager.GetSprite( MURewardSpriteManager.RewardSpriteType.Common, reward, string.Empty );
                icon.transform.localScale = Vector3.one;
                break;

            case ItemCategory.EFFECT:
                icon.overrideSprite = MURewardSpriteManager.GetSprite( MURewardSpriteManager.RewardSpriteType.Boost, reward, string.Empty );
                icon.transform.localScale = new Vector3( 0.75f, 0.75f, 0.75f );
                break;

            case ItemCategory.MATERIAL:
                icon.overrideSprite = MUMaterialSpriteManager.GetSprite( reward.itemId );
                icon.transform.localScale = new Vector3( 0.4f, 0.4f, 0.4f );
                break;
        }

        // SetNativeSize then resizes the image to the sprite's own pixel size, and the
        // per-category scale applies on top of that.
        icon.SetNativeSize( );
    }
}
