/*
 * Popup that shows the invite reward that was reached. Show starts the open tween, stores the
 * count and fills in the icon and guide text, and the object is deactivated once the hide tween
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class MURankingInviteRewardPop : UEPopup
{
	private const float MAX_POINT_COUNT = 100f;
	private const float TWEEN_DURATION = 0.4f;
	
	private const float MIN_GAUGE_POS_X = 30f;
	private const float MAX_GAUGE_POS_Y = 372f;
	
	[SerializeField] private Text guideText;
	[SerializeField] private Image rewardTypeImage;
	
	[SerializeField] private Sprite[] rewardIcons;

	private int count;
	
	public void OnClickOkay(){
		Hide(TWEEN_DURATION);
	}
	
	public void Show(int count){
		base.Show(TWEEN_DURATION);
		this.count = count;
		SetData();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_tuto_open));		
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		this.gameObject.SetActive(false);
	}

	private void SetData(){
		// Only counts 10, 30 and 50 choose an icon, at indexes 0 to 2. Any other count keeps the
		// current sprite but still gets the guide text.
		switch(count){
			case 10:
				rewardTypeImage.overrideSprite = rewardIcons[0];
				break;
			case 30:
				rewardTypeImage.overrideSprite = rewardIcons[1];
				break;
			case 50:
				rewardTypeImage.overrideSprite = rewardIcons[2];
				break;
		}
		
		rewardTypeImage.SetNativeSize();
		guideText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.FR_MSG_INVITE_REWARD_GUIDE), count);
	}
}
