/*
 * Shows one mailbox message as a list row and lets the player claim its reward or answer a heart
 * request. Assigning Message fills the row and picks which icon, title and buttons appear from the
 * message type, reward and done flag. Once per whole second, Update refreshes the remaining-time
 * text, and that refresh hides the buttons once the expiry has passed. The accept and send clicks
 * call the server and, on success, mark the message received in the parent MUMessagePop found in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 메세지 아이템
/// </summary>
public class MUMessageItem : UEListComponent
{
    private const string REWARD_SYMBOL_NAME_PREFIX = "mailbox_icon_";
    private const string USER_EFFECT_ICON_NAME_FORMAT = "theme_pop_boost_item_{0}";

    /// <summary>
    /// Whole second of Time.timeSinceLevelLoad at the last time-text refresh, so the countdown is
    /// redrawn at most once per second.
    /// </summary>
    private int lastUpdateTime;

    [SerializeField]
    private Image rewardIcon;

    [SerializeField]
    private Text titleText;

    [SerializeField]
    private Text senderText;

    [SerializeField]
    private Text messageText;

    [SerializeField]
    private Text timeText;

    [SerializeField]
    private GameObject getButtonObj;

    [SerializeField]
    private GameObject sendButtonObj;

    [SerializeField]
    private GameObject doneObj;

    [SerializeField]
    private Sprite iconHeartRequest;

    /// <summary>
    /// Set only in Start, so the click callbacks depend on this row sitting under an MUMessagePop.
    /// </summary>
    private MUMessagePop messagePop;

    private LRMessage message;

    /// <summary>
    /// 연결 처리
    /// </summary>
    protected override void Start()
    {
        base.Start();

        //상위 팝업 참조
        messagePop = GetComponentInParent<MUMessagePop>();
    }

    /// <summary>
    /// 갱신 처리
    /// </summary>
    protected override void Update()
    {
        base.Update();

        // For example, 3.2 and 3.9 both floor to 3 and skip the refresh, while 4.0 floors to 4 and
        // triggers one.
        int curTime = Mathf.FloorToInt(Time.timeSinceLevelLoad);
        if (curTime != lastUpdateTime)
        {
            UpdateTimeText();

            lastUpdateTime = curTime;
        }
    }

    /// <summary>
    /// 메세지 설정
    /// </summary>
    public LRMessage Message
    {
        get
        {
            return message;
        }
        set
        {
            message = value;
            // Setting the property redraws the row at once, including for null, which fades the
            // row out.
            SetData();
        }
    }

    /// <summary>
    /// 받기버튼 클릭
    /// </summary>
    public void OnClickAccept()
    {
        //하트 보상은 최대치 이상이면 받을 수 없음
        if (message.reward.category == ItemCategory.CURRENCY && message.reward.itemId == 110003)
        {
            int maxHeart = GameInfoManager.HeartCooltimeItem.maxAmount;

            // For example, with a maximum of 5 and 5 hearts already held, a toast shows the
            // maximum and no server call is made.
            if (GameInfoManager.GetAccount().heart >= maxHeart)
            {
                string toastMessage = string.Format(LRLocalize.GetText(LRLanguage.TextType.MAIL_MSG_COANNOT_REVCEIVE_HEART), maxHeart);
                MUCommonToast.ShowToast(toastMessage, 1.5f);
                return;
            }
        }

        // The key, type and reward are copied into locals so the server callback marks the message
        // that was clicked, even if this row is given another message before the reply arrives.
        string msgKey = message.messageKey;
        ReceiveMessageType receiveMessageType = message.messageType;
        LRReward reward = message.reward;
        LRServerAPI.ReceiveMessage(msgKey, receiveMessageType, reward, (resp) =>
        {
            // SetReceived sets isDone on the matching entry in the pop's list and refreshes the
            // list container.
            messagePop.SetReceived(msgKey);

            //사운드 실행
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_collect_reward));

            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMessageState);
        });
    }

    /// <summary>
    /// 보내기버튼 클릭
    /// </summary>
    public void OnClickSend()
    {
        string msgKey = message.messageKey;
        ReceiveMessageType receiveMessageType = message.messageType;
        LRReward reward = message.reward;

        // Makes the same server call as OnClickAccept but skips the heart cap check; the send
        // button is shown only for heart requests that are not yet done.
        LRServerAPI.ReceiveMessage(msgKey, receiveMessageType, reward, (resp) =>
        {
            messagePop.SetReceived(msgKey);

            //사운드 실행
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_collect_reward));

            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMessageState);
        });
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        if (message == null)
        {
            // The row stays active and only becomes invisible through the CanvasGroup, so the
            // component must have one.
            GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            GetComponent<CanvasGroup>().alpha = 1;

            // 남은기간
            UpdateTimeText();

            // 보낸사람
            senderText.text = message.senderName;

            //본문내용
            if (message.content == null)
            {
                messageText.text = string.Empty;
            }
            else
            {
                messageText.text = message.content.ToString();
            }

            // 보상
            if (message.messageType == ReceiveMessageType.HEART_REQUEST)
            {
                //하트 요청은 보상 대신 하트 요청 아이콘 표시
                titleText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.MAIL_TITLE_HEART_REQUEST), message.senderName);
                rewardIcon.enabled = true;
                rewardIcon.sprite = iconHeartRequest;
                // The scale is reset because a previous material reward on this recycled row may
                // have left it at half size.
                rewardIcon.transform.localScale = Vector3.one;
                rewardIcon.SetNativeSize();
                if (message.isDone)
                {
                    timeText.gameObject.SetActive(false);
                    getButtonObj.SetActive(false);
                    sendButtonObj.SetActive(false);
                    doneObj.SetActive(true);
                }
                else
                {
                    timeText.gameObject.SetActive(true);
                    getButtonObj.SetActive(false);
                    sendButtonObj.SetActive(true);
                    doneObj.SetActive(false);
                }
            }
            else if (message.reward != null)
            {
                rewardIcon.enabled = true;

                //보상
                SetRewardData();

                //상태별로 표시처리
                if (message.isDone)
                {
                    timeText.gameObject.SetActive(false);
                    getButtonObj.SetActive(false);
                    sendButtonObj.SetActive(false);
                    doneObj.SetActive(true);
                }
                else
                {
                    timeText.gameObject.SetActive(true);
                    getButtonObj.SetActive(true);
                    sendButtonObj.SetActive(false);
                    doneObj.SetActive(false);
                }
            }
            else
            {
                // Without a reward, every action object and the title are hidden, but timeText is
                // left as it was.
                rewardIcon.enabled = false;
                titleText.text = string.Empty;
                getButtonObj.SetActive(false);
                sendButtonObj.SetActive(false);
                doneObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 보상데이터 세팅
    /// </summary>
    private void SetRewardData()
    {
        string rewardName = StringUtil.GetRewardName(message.reward);
        
        // The amount is formatted with group separators and colored; for example, 1500 gives
        // "+1,500" in orange-red rich text.
        string rewardAmount = UETool.ConvertToColorRichText("#f14c13", string.Format("+{0}", message.reward.amount.ToString("n0")));

        titleText.text = string.Format ("{0} {1}", rewardName, rewardAmount);

        //아이콘
        SetRewardIcon(rewardIcon, message.reward);
    }

    /// <summary>
    /// 남은 시간 갱신
    /// </summary>
    private void UpdateTimeText()
    {
        if (message != null)
        {
            // expiredFormat is compared as milliseconds against the current server-based time;
            // once it has passed, the text is cleared and all action buttons are hidden.
            if (message.expiredFormat < GameInfoManager.CurrentMillis.Millis)
            {
                timeText.text = string.Empty;
                getButtonObj.SetActive(false);
                sendButtonObj.SetActive(false);
                doneObj.SetActive(false);
            }
            else
            {
                timeText.text = StringUtil.GetLeftTimeText(message.expiredFormat);
            }
        }
    }

    /// <summary>
    /// 보상 아이콘 세팅
    /// </summary>
    private void SetRewardIcon(Image icon, LRReward reward)
    {
        switch (reward.category)
        {
            case ItemCategory.CURRENCY:
            case ItemCategory.EFFECT:
            case ItemCategory.TICKET:
                icon.sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Mail, reward.itemId);
                icon.transform.localScale = Vector3.one;
                break;
            case ItemCategory.MATERIAL:
                icon.sprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
                // Material sprites are shown at half scale, which applies on top of the native
                // size set below.
                icon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                break;
            default:
                // Icon
                icon.sprite = null;
                icon.transform.localScale = Vector3.one;
                break;
        }

        // Runs after the sprite is chosen, so the rect matches the new sprite's pixel size;
        // localScale then shrinks it separately.
        icon.SetNativeSize();
    }
}
