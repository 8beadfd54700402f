/*
 * Shows one friend's party entry in a list. Assigning PartyInfo fills every widget through
 * SetData, and Update then redraws a countdown each frame against GameInfoManager's current time.
 * Once the close time passes, SetData runs again and swaps the enter button for the disabled one.
 * OnClickEnterParty opens the ready popup only while a party is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeFriendsPartyItem : UEListComponent
{
    /// <summary>
    /// Denominator for the reward level gauge: a partyLevel of 3 fills it to 3 / 6 = 0.5.
    /// </summary>
    public const float MAX_PARTY_LEVEL = 6f;

    [SerializeField]
    private MUURLImage thumb;
    [SerializeField]
    private Image badgeIcon;
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private Text friendshipText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Image rewardLevelGage;
    [SerializeField]
    private Image missionTypeImage;
    [SerializeField]
    private Image progressBar;
    [SerializeField]
    private Text curValueText;
    [SerializeField]
    private Text maxValueText;
    [SerializeField]
    private Text timeText;
    [SerializeField]
    private GameObject enabledButton;
    [SerializeField]
    private GameObject disabledButton;
	[SerializeField]
	private Image helpMark;

	private LRPartyBaseInfo partyInfo;
    
    protected override void Update()
    {
        base.Update();

        if (partyInfo != null)
        {
            long currentTime = GameInfoManager.CurrentMillis.Millis;
            if (partyInfo.closeTime > currentTime)
            {
                // Milliseconds are cut down to whole seconds, so 3,725,000 ms left gives 3725 s,
                // shown as 01:02:05; hours are taken modulo 24, so whole days are not shown.
                long leftTimeSec = (partyInfo.closeTime - currentTime) / 1000;
                // With under one second left the division yields 0, so the entry refreshes through
                // SetData instead of drawing a countdown.
                if (leftTimeSec > 0)
                {
                    long second = leftTimeSec % 60;
                    long minute = (leftTimeSec / 60) % 60;
                    long hour = (leftTimeSec / (60 * 60)) % 24;

                    timeText.text = string.Format("{0}:{1}:{2}", hour.ToString("00"), minute.ToString("00"), second.ToString("00"));
                }
                else
                    SetData();
            }
            else if (enabledButton.activeSelf)
            {
                // Reached only after close time; the enabledButton check limits this refresh to
                // one run, because SetData hides that button once the party is expired.
                timeText.text = "00:00:00";
                SetData();
            }
        }
    }

    public void OnClickEnterParty()
    {
        if (partyInfo == null)
            return;

        MUPartyTimeReadyPop.ShowPop(partyInfo);
    }

    public LRPartyBaseInfo PartyInfo
    {
        set
        {
            partyInfo = value;

            SetData();
        }
    }
    
    private void SetData()
    {
        if (partyInfo == null)
        {
            // With no party the item is made invisible but keeps its place in the layout.
            GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            GetComponent<CanvasGroup>().alpha = 1;

            thumb.SetImageURL(partyInfo.img);

            badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(partyInfo.tc).id);
            badgeIcon.SetNativeSize();

            levelText.text = string.Format("LV.{0}", partyInfo.userLevel);
            friendshipText.text = string.Format("{0} {1:n0}", LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_FRIENDSHIP), partyInfo.fs);
            nameText.text = StringUtil.Cutting(partyInfo.userName, 10);

            // desc is used as a format string, with maxPoint filling its {0} slot.
            titleText.text = string.Format(partyInfo.desc, partyInfo.maxPoint);

            missionTypeImage.sprite = MUMissionSpriteManager.GetSprite(partyInfo.category);
            missionTypeImage.SetNativeSize();
            rewardLevelGage.fillAmount = (float)partyInfo.partyLevel / (float)MAX_PARTY_LEVEL;
            // Progress is point over maxPoint, so 250 of 1000 fills a quarter of the bar.
            progressBar.fillAmount = (float)partyInfo.point / (float)partyInfo.maxPoint;
            curValueText.text = partyInfo.point.ToString("n0");
            maxValueText.text = string.Format("/{0:n0}", partyInfo.maxPoint);

            // A party counts as expired from the exact close millisecond, which matches Update,
            // where the countdown stops once closeTime is no longer ahead.
            bool expired = partyInfo.closeTime <= GameInfoManager.CurrentMillis.Millis;

            enabledButton.SetActive(expired == false);
            disabledButton.SetActive(expired == true);

			helpMark.enabled = partyInfo.messageKey != null;
        }
    }
}
