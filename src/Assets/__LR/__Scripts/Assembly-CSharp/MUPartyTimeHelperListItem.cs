/*
 * Draws one row of the party helper list from an LRPartyFriend. Assigning PartyFriend redraws the
 * row. The send button passes the friend to the open MUPartyTimeHelperListPop, which marks it sent
 * and refreshes the rows, so this row then shows the done image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeHelperListItem : UEListComponent
{
    [SerializeField]
    private Text rankText;
    [SerializeField]
    private MUURLImage thumb;
    [SerializeField]
    private Image badgeIcon;
    [SerializeField]
    private Image chaImage;
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private GameObject sendButton;
    [SerializeField]
    private GameObject doneImage;

    private LRPartyFriend partyFriend;

    public LRPartyFriend PartyFriend
    {
        set
        {
            partyFriend = value;
            SetData();
        }
    }

    public void OnClickSend()
    {
        // FindObjectOfType returns the first active popup of that type, so one must be open when
        // the button is pressed.
        FindObjectOfType<MUPartyTimeHelperListPop>().AddSendList(partyFriend);
    }

    private void SetData()
    {
        // A null friend is the blank slot the popup appends after the last friend; it is hidden by
        // CanvasGroup alpha while the object stays active.
        if (partyFriend == null)
        {
            GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            GetComponent<CanvasGroup>().alpha = 1;
            levelText.text = string.Format("LV. {0}", partyFriend.level);
            rankText.text = partyFriend.ranking.ToString();
            nameText.text = StringUtil.Cutting(partyFriend.name, 10);
            chaImage.overrideSprite = MUCharacterSpriteManager.GetSprite(partyFriend.characterId);
            chaImage.SetNativeSize();

            thumb.SetImageURL(partyFriend.img);

            badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(partyFriend.tc).id);
            badgeIcon.SetNativeSize();

            scoreText.text = partyFriend.point.ToString("n0");

            // Exactly one of the send button and the done image is shown, chosen by the sent flag.
            sendButton.SetActive(partyFriend.sent == false);
            doneImage.SetActive(partyFriend.sent == true);
        }
    }
}
