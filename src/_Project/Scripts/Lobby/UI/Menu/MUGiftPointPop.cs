/*
 * Shows gift boxes earned from gift points, where every 100 points counts as one box. SetData
 * places the gauge marker by the remainder, switches between the no-gift and open-gift states, and
 * sets the box count. Opening a box hides the open button and asks the server for a box. The
 * response shows the reward panel, plays a sound, updates the count and fires UpdateMenuGiftPoint
 * so listeners such as the profile popup redraw. OKAY returns to the SetData state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 선물상자 팝업
/// </summary>
public class MUGiftPointPop : UEPopup
{
    private const float MAX_POINT_COUNT = 100.0f;
    private const float TWEEN_DURATION = 0.4f;
    /// <summary>
    /// Marker x at zero remainder. SetGauge adds 342 * rate to it.
    /// </summary>
    private const float MIN_GAUGE_POS_X = 30.0f;
    private const float MAX_GAUGE_POS_Y = 372.0f;

    [SerializeField]
    private Text titleText;

    [SerializeField]
    private Text bottomText;

    [SerializeField]
    private Text currentValueText;

    [SerializeField]
    private Text maxValueText;

    [SerializeField]
    private Text giftCountText;
	
    [SerializeField]
    private RectTransform giftCountBg;

    [SerializeField]
    private RectTransform gauge;

    [SerializeField]
    private GameObject noGift;

    [SerializeField]
    private GameObject openGift;

    [SerializeField]
    private GameObject receiveGift;

    /// <summary>
    /// 보여주기
    /// </summary>
    public static void ShowPop()
    {
        LRUIManager.GetInstantiateComponent<MUGiftPointPop>(UIComponents.MENU_GIFTPOINT_POP).Show();
    }

    /// <summary>
    /// 획득버튼 클릭
    /// </summary>
    public void OnClickOpen()
    {
        // The open button disappears before the request goes out, so it is gone while the request
        // is pending.
        openGift.SetActive(false);

        LRServerAPI.GetGiftBox(OnCompleteOpenGiftBox);
    }

    /// <summary>
    /// OKAY 클릭
    /// </summary>
    public void OnClickOkay()
    {
        // SetData also hides the reward panel and re-reads the account's points.
        SetData();
    }

    /// <summary>
    /// 닫기버튼 클릭
    /// </summary>
    public void OnClickClose()
    {
        Hide(TWEEN_DURATION, true);
    }

    /// <summary>
    /// 보여주기
    /// </summary>
    public void Show()
    {
        base.Show(TWEEN_DURATION, true);

        //데이터 세팅
        SetData();
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        //게이지 세팅
        SetGauge();

        // Integer division by 100 gives whole boxes, so 257 points is 2 boxes. FloorToInt does not
        // change an int result.
        int giftCount = Mathf.FloorToInt((int)GameInfoManager.GetAccount().giftPoint / 100);
        bool isNoGift = giftCount == 0;

        noGift.SetActive(isNoGift);
        openGift.SetActive(!isNoGift);
        receiveGift.SetActive(false);

        if (isNoGift)
        {
            bottomText.text = LRLocalize.GetText(LRLanguage.TextType.FR_MSG_NO_GIFT);
        }
        else
        {
            bottomText.text = LRLocalize.GetText(LRLanguage.TextType.FR_MSG_OPEN_GIFT);
        }

        //선물상자 개수 세팅
        SetGiftCount();
    }

    /// <summary>
    /// 선물상자 개수 설정
    /// </summary>
    private void SetGiftCount()
    {
        int giftCount = Mathf.FloorToInt((int)GameInfoManager.GetAccount().giftPoint / 100);

        titleText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.FR_MSG_GIFTPOP_AMOUNT), giftCount);
        giftCountText.text = string.Format("x{0}", giftCount);
        // The background is sized 0.1 seconds later, giving the text's RectTransform time to take
        // the new string's width. Invoke finds the method by its name string, so renaming it would
        // silently stop the call.
        Invoke("SetGiftCountBgSize",.1f);
    }

    /// <summary>
    /// 박스 
    /// </summary>
    private void SetGiftCountBgSize()
    {
        Vector2 org = giftCountBg.sizeDelta;
        CommonDebugLog.Log(giftCountText.GetComponent<RectTransform>().rect.width.ToString());
        // Fits the background to the text width plus 40 and keeps its height.
        giftCountBg.sizeDelta = new Vector2(giftCountText.GetComponent<RectTransform>().rect.width + 40, org.y);

    }

    /// <summary>
    /// 게이지 세팅
    /// </summary>
    private void SetGauge()
    {
        int giftPoint = (int) GameInfoManager.GetAccount().giftPoint % 100;
        float rate = giftPoint / MAX_POINT_COUNT;

        Vector2 pos = gauge.anchoredPosition;
        // The marker moves linearly from x 30 at 0 points. For example, 50 points gives 30 + 171 =
        // 201. The marker stays below 372, because the remainder never reaches 100.
        gauge.anchoredPosition = new Vector2(MIN_GAUGE_POS_X + (342.0f * rate), pos.y);

        currentValueText.text = giftPoint.ToString();
    }

    /// <summary>
    /// 선물상자 열기 완료 처리
    /// </summary>
    private void OnCompleteOpenGiftBox(ResGetGiftBox resp)
    {
        //뽑기 사운드 실행
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_giftbox_reward));

        //오픈 표시
        receiveGift.SetActive(true);

        // The panel is activated before its reward is set, and the setter draws the icon and text
        // immediately.
        receiveGift.GetComponent<MUGiftPointReceive>().GiftReward = resp.reward;

        //하단 텍스트 변경
        bottomText.text = LRLocalize.GetText(LRLanguage.TextType.FR_MSG_RECEIVE_GIFT);

        //선물상자 개수 세팅
        SetGiftCount();
		
		// Lets listeners such as the profile popup's gift-point handler redraw after the box is
		// opened.
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMenuGiftPoint);
    }
}
