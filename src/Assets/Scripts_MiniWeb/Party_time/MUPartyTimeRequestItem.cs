/*
 * One row in the party time request list, filled by assigning RequestInfo. A null info hides the
 * row through its CanvasGroup alpha instead of deactivating it. Otherwise the row shows level,
 * shortened name, friendship points, thumbnail and badge. The request button is enabled only while
 * send is false. A click forwards the info to the MUPartyTimeRequestPop found in the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeRequestItem : UEListComponent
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
	private Text friendshipText;

	[SerializeField]
	private GameObject enabledButton;

	[SerializeField]
	private GameObject disabledButton;

	private LRPartyRequestInfo requestInfo;

	public void OnClickRequest()
	{
		UnityEngine.Object.FindObjectOfType<MUPartyTimeRequestPop>().ApplyRequest(this.requestInfo);
	}

	public LRPartyRequestInfo RequestInfo
	{
		set
		{
			this.requestInfo = value;
			this.SetData();
		}
	}

	private void SetData()
	{
		if (this.requestInfo == null)
		{
			base.GetComponent<CanvasGroup>().alpha = 0f;
		}
		else
		{
			base.GetComponent<CanvasGroup>().alpha = 1f;
			this.levelText.text = string.Format("LV. {0}", this.requestInfo.level);
			// StringUtil.Cutting is given a limit of 10 for the name.
			this.nameText.text = StringUtil.Cutting(this.requestInfo.name, 10);
			this.friendshipText.text = string.Format("{0} : {1:n0}", LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_FRIENDSHIP), this.requestInfo.fs);
			this.thumb.SetImageURL(this.requestInfo.imageUrl);
			this.badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(this.requestInfo.tc).id);
			this.badgeIcon.SetNativeSize();
			// Once ApplyRequest flags send and refreshes the list, this row switches to the
			// disabled button.
			this.enabledButton.SetActive(!this.requestInfo.send);
			this.disabledButton.SetActive(this.requestInfo.send);
		}
	}
}
