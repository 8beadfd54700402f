/*
 * A list row that shows either the player's own party entry or one friend's party entry, depending
 * on which of the two setters was assigned last. Each setter clears the other field before calling
 * SetData, so the row holds at most one source and redraws at once. SetData switches which texts
 * and images are visible for the two layouts and fills in the level, thumbnail, score and badge.
 * With neither source set, the row stays in place but is made invisible through its CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeMyPartyItem : UEListComponent
{
	[SerializeField]
	private Image myImage;
	[SerializeField]
	private Text rankText;
	[SerializeField]
	private MUURLImage thumb;
	[SerializeField]
	private Image badgeIcon;
	/// <summary>
	/// 캐릭터
	/// </summary>
	[SerializeField]
	private Image chaImage;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Text nameText;
	[SerializeField]
	private Text myRecordText;
	[SerializeField]
	private Text scoreText;
	[SerializeField]
	private Text friendshipText;
	
	private LRPartyFriend partyFriend;
	private LRPartyMyInfo myInfo;

	public LRPartyFriend PartyFriend
	{
		set
		{
			myInfo = null;
			partyFriend = value;
			SetData();
		}
	}

	public LRPartyMyInfo MyInfo
	{
		set
		{
			partyFriend = null;
			myInfo = value;
			SetData();
		}
	}
	
	/// <summary>
	/// Expects a CanvasGroup on the same GameObject, because both branches set its alpha.
	/// </summary>
	private void SetData()
	{
		if(myInfo != null)
		{
			this.GetComponent<CanvasGroup>().alpha = 1.0f;
			
			rankText.enabled = false;
			nameText.enabled = false;
			friendshipText.enabled = false;
			chaImage.enabled = false;
			
			myImage.enabled = true;
			myRecordText.enabled = true;
			
			levelText.text = string.Format("LV. {0}", myInfo.userLevel);
			thumb.SetImageURL(myInfo.img);
			
			scoreText.text = myInfo.ownPoint.ToString("n0");
			
			// The own-entry badge comes from the account's trophy value cast to int, not from
			// myInfo.
			badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy).id);
		    badgeIcon.SetNativeSize();
		}
		else
		{
			rankText.enabled = true;
			nameText.enabled = true;
			friendshipText.enabled = true;
			chaImage.enabled = true;
			
			myImage.enabled = false;
			myRecordText.enabled = false;
			
			if(partyFriend == null)
			{
				// Only the alpha changes here, so text and images from the previous data stay in
				// the hidden row.
				this.GetComponent<CanvasGroup>().alpha = 0.0f;
			}
			else
			{
				this.GetComponent<CanvasGroup>().alpha = 1.0f;
				
				levelText.text   = string.Format("LV. {0}", partyFriend.level);
				rankText.text    = partyFriend.ranking.ToString();
				nameText.text    = StringUtil.Cutting(partyFriend.name, 10);
				
			    badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(partyFriend.tc).id);
			    badgeIcon.SetNativeSize();
			    
			    chaImage.overrideSprite = MUCharacterSpriteManager.GetSprite(partyFriend.characterId);
                chaImage.SetNativeSize();
				
				// The localized friendship label is followed by fs with thousands separators for
				// the current culture, e.g. 12345 becomes "12,345".
				friendshipText.text = string.Format("{0} : {1:n0}", LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_FRIENDSHIP), partyFriend.fs);
				
				thumb.SetImageURL(partyFriend.img);

				scoreText.text = partyFriend.point.ToString("n0");
			}
		}
	}
}
