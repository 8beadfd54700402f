/*
 * Draws one friend row in the heart request list and asks the enclosing heart request popup to
 * send a request once the player confirms. Setting FriendInfo stores the friend and redraws the
 * row at once, and a null friend hides the row by fading its CanvasGroup to 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class MUCommonHeartRequestItem : UEListComponent
{
	[SerializeField]
	private MUURLImage thumb;
	[SerializeField]
	private Image badgeIcon;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Text nameText;
	[SerializeField]
	private GameObject enabledButton;
	[SerializeField]
	private GameObject disabledButton;
	private LRGameRanking friendInfo;
	public void OnClickRequest()
	{
		string text = LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_ASKING_HEART_MSG_WILL_SEND);
		MUCommonPopup.ShowPop(text, delegate
		{
			// GetComponentInParent requires this row to sit under a MUCommonHeartRequestPop. The
			// request is sent only from the confirm delegate.
			base.GetComponentInParent<MUCommonHeartRequestPop>().ApplyRequest(this.friendInfo);
		}, delegate
		{
		});
	}
	public LRGameRanking FriendInfo
	{
		set
		{
			this.friendInfo = value;
			this.SetData();
		}
	}
	private void SetData()
	{
		if (this.friendInfo == null)
		{
			base.GetComponent<CanvasGroup>().alpha = 0f;
		}
		else
		{
			base.GetComponent<CanvasGroup>().alpha = 1f;
			this.levelText.text = string.Format("LV. {0}", friendInfo.level);
			this.nameText.text = StringUtil.Cutting(friendInfo.name, 10);
			this.thumb.SetImageURL(friendInfo.imageUrl);
			this.badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(friendInfo.tc).id);
			badgeIcon.SetNativeSize();
			// A requestTime of 0 shows the active request button; any other value shows the
			// disabled one.
			this.enabledButton.SetActive(this.friendInfo.requestTime == 0L);
			this.disabledButton.SetActive(!(this.friendInfo.requestTime == 0L));
		}
	}
}
