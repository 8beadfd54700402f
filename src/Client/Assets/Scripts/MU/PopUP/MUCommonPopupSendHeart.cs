/*
 * Shows the heart-sending popup with a message and a gauge of how many people have received hearts
 * today out of the daily maximum. Each ShowPop overload reuses or instantiates the popup, fills
 * the message and counts, sets the camera depth and calls Show. InitUI then positions the gauge
 * and chooses between a single okay button when the limit is reached, or okay plus cancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonPopupSendHeart : UEPopup
{
    #region constant field
    private const float TWEEN_DURATION = 0.4f;
    private const float MIN_GUAGE_POS_X = 30f;
    private const float MAX_GUAGE_POS_X = 330f;
    #endregion

    #region delegate
    public delegate void OnOkayDelegate();
    public delegate void OnCancelDelegate();
    #endregion

    #region Attribute
    public OnOkayDelegate onOkayDelegate;
    public OnCancelDelegate onCancelDelegate;

    public Text messageText;
    public Text currentValueText;
    public Text maxValueText;
    public RectTransform gauge;

    public GameObject okaySingleButton;
    public GameObject okayDualButton;
    public GameObject cancelButton;

	/// <summary>
	/// The counts are hidden from the Inspector because they are set on each ShowPop call.
	/// </summary>
	[HideInInspector]
    public int currentCount;
    [HideInInspector]
    public int maxCount;    
    #endregion

    #region Methods
    
    /// <summary>
    /// 팝업 열기 
    /// 일일 최대 하트 수령 인원
    /// </summary>
    /// <param name="currentCount">현재 인원</param>
    /// <param name="maxCount">최대 인원</param>
    /// <param name="onCancelDelegate"></param>
    public static void ShowPop( int currentCount, int maxCount, OnOkayDelegate onCancelDelegate, float cameraDepth )
    {
        MUCommonPopupSendHeart popup = FindObjectOfType<MUCommonPopupSendHeart>( );
        if ( popup == null )
        {
            popup = LRUIManager.GetInstantiateComponent<MUCommonPopupSendHeart>( UIComponents.MENU_CM_SEND_HEART_POP );
        }

        // This overload formats the limit-reached message with the current count.
        popup.messageText.text = string.Format( LRLocalize.GetText( LRLanguage.TextType.SEND_HEART_ALREADY_MAX_TRY_TOMMORROW ), currentCount );
        popup.currentCount = currentCount;
        popup.maxCount = maxCount;
        popup.onOkayDelegate = onCancelDelegate;

        popup.SetCameraDepth( cameraDepth );

        popup.Show( );
    }

    /// <summary>
    /// 하트 보내기
    /// </summary>
    /// <param name="currentCount">현재 수령 횟수</param>
    /// <param name="maxCount">일일 최대 수령 횟수</param>
    /// <param name="name">유저네임</param>
    /// <param name="onOkayDelegate"></param>
    /// <param name="onCancelDelegate"></param>
    public static void ShowPop( int currentCount, int maxCount, string name, OnOkayDelegate onOkayDelegate, OnCancelDelegate onCancelDelegate, float cameraDepth )
    {
        MUCommonPopupSendHeart popup = FindObjectOfType<MUCommonPopupSendHeart>( );
        if ( popup == null )
        {
            popup = LRUIManager.GetInstantiateComponent<MUCommonPopupSendHeart>( UIComponents.MENU_CM_SEND_HEART_POP );
        }

        // The recipient name goes through StringUtil.Cutting with 10 before it is formatted into
        // the message.
        popup.messageText.text = string.Format( LRLocalize.GetText( LRLanguage.TextType.SEND_HEART_WILL_GET_GIFT_POINT ), StringUtil.Cutting( name, 10 ) );
        popup.currentCount = currentCount;
        popup.maxCount = maxCount;
        popup.onOkayDelegate = onOkayDelegate;
        popup.onCancelDelegate = onCancelDelegate;

        popup.SetCameraDepth( cameraDepth );

        popup.Show( );
    }
    #endregion

    #region Interface Methods
    public void OnClickOkay( )
    {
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
    public void Show( )
    {
        Show( TWEEN_DURATION, true );
        InitUI( );
    }
    #endregion

    #region private Methodws
    private void InitUI( )
    {
        // isMax becomes true once the count reaches or passes the maximum, for example 10 of 10.
        bool isMax = ( currentCount >= maxCount );
        // v is the filled fraction, computed in float so that 3 of 10 gives 0.3 instead of the
        // integer 0.
        float v = ( ( float )currentCount / ( float )maxCount );

        Vector2 pos = gauge.anchoredPosition;
        // The gauge moves across the 300-unit span from MIN_GUAGE_POS_X (30) to MAX_GUAGE_POS_X
        // (330): 3 of 10 places it at 30 + 300 * 0.3 = 120, and 10 of 10 places it at 330. The y
        // position is kept.
        gauge.anchoredPosition = new Vector2( MIN_GUAGE_POS_X + ( 300.0f * v ), pos.y );

        currentValueText.text = currentCount.ToString( );
                
        // At the limit only the single okay button shows, so the player can only close; below the
        // limit the dual okay and cancel buttons offer a choice.
        okaySingleButton.SetActive( isMax );
        okayDualButton.SetActive( !isMax );
        cancelButton.SetActive( !isMax );
    }
    #endregion
}
