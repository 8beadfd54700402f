/*
 * Shows one capsule in the result grid. SetReward picks the capsule sprite by type and fills in
 * the reward name, amount and icon. PlayShow starts the appear animation and a loop of random
 * wiggles, and OpenCapsule runs a timed open sequence. The opening and opened flags let that
 * sequence start only once. Opened turns true only at its end, which stops the wiggles and makes
 * the popup found in the scene re-check whether all capsules are open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MUCommonCapsuleItem : MonoBehaviour {

	private const string REWARD_SYMBOL_NAME_PREFIX = "result_capsule_reward_";
	private const string TREASURE_ICON_NAME_FORMAT = "treasure_icon_{0}";

	[SerializeField]
	private Image capsuleImage;
	[SerializeField]
	private Animator capsuleAnimator;
	[SerializeField]
	private ParticleSystem openEffect;
	[SerializeField]
	private ParticleSystem idleEffect;

	[SerializeField]
	private Sprite[] capsuleSprite;

	[SerializeField]
	private CanvasGroup itemResultCanvas;
	[SerializeField]
	private Image circleEffectImage;
	[SerializeField]
	private Image rewardIcon;
	[SerializeField]
	private Text nameText;

	[SerializeField]
	private CanvasGroup charResultCanvas;
	[SerializeField]
	private Image chaThumb;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Image expGauge;
	[SerializeField]
	private CanvasRenderer newFlag;
	[SerializeField]
	private Animator bodyAnimator;

	[SerializeField]
	private STweenRotate circleEffect;

	/// <summary>
	/// Members become Animator trigger names through ToString, so renaming one must be matched in
	/// the Animator controller.
	/// </summary>
	public enum AnimTrigger {
		show,
		wiggle,
		open
	}

	private CapsuleType type;
	private LRReward reward;

	private bool opened;
	private bool opening;


	/// <summary>
	/// Call this before PlayShow or OpenCapsule, because it sets the sprite and label those
	/// animations reveal.
	/// </summary>
	public void SetReward(CapsuleType type, LRReward Reward) {
		this.type = type;
		this.reward = Reward;

		SetData();
	}


	public void OnClick() {
		MUCommonCapsuleOpenPop openPop = FindObjectOfType<MUCommonCapsuleOpenPop>();

		// The popup's check comes first, so while the popup is auto-opening, a tap does nothing.
		if(!openPop.CanOpenWithItemTouch()) {
			return;
		}

		if(opened || opening) {
			return;
		}

		OpenCapsule();
	}


	public void OpenCapsule() {
		if(opened || opening) {
			return;
		}

		opening = true;

		// Ends the wiggle loop started by PlayShow, so no wiggle trigger fires during the open
		// animation.
		StopAllCoroutines();
		StartCoroutine(PlayOpen());
	}


	public void PlayShow() {
		capsuleAnimator.SetTrigger(AnimTrigger.show.ToString());

		StartCoroutine(PlayWiggle());
	}


	public bool Opened {
		get {
			return opened;
		}
	}


	private void SetData() {
		// The enum value is used as an index, so capsuleSprite must be ordered like CapsuleType
		// and have an entry for each type used.
		capsuleImage.sprite = capsuleSprite[(int) type];
		capsuleImage.SetNativeSize();

		// For a reward with amount 1500 the label ends in "+1,500", with grouping that follows the
		// current culture.
		nameText.text = string.Format("{0} +{1:n0}", StringUtil.GetRewardName(reward), reward.amount);
		SetRewardIcon(rewardIcon, reward);
	}


	private IEnumerator PlayWiggle() {
		while(!opened) {
			float randomWait = Random.Range(4f, 8f);

			yield return new WaitForSeconds(randomWait);

			// Checked again after the 4–8 s wait, because the capsule may have opened meanwhile.
			if(!opened) {
				capsuleAnimator.SetTrigger(AnimTrigger.wiggle.ToString());
			}
		}
	}


	private IEnumerator PlayOpen() {
		capsuleAnimator.SetTrigger(AnimTrigger.open.ToString());

		yield return new WaitForSeconds(0.6f);

		openEffect.Play(true);

		// Only a result panel that is fully visible, with alpha exactly 1, gets its reveal tween.
		if(itemResultCanvas.alpha == 1f) {
			bodyAnimator.Play("Open");
			nameText.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
		}
		if(charResultCanvas.alpha == 1f) {
			charResultCanvas.GetComponent<STweenScale>().Begin();
		}

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_capsule_open));

		yield return new WaitForSeconds(0.3f);

		// Set only after the 0.6 s and 0.3 s waits, so CheckOpenAll counts this capsule as open.
		// Opening stays true and keeps blocking repeat calls.
		opened = true;
		FindObjectOfType<MUCommonCapsuleOpenPop>().CheckOpenAll();
	}


	private void SetRewardIcon(Image icon, LRReward reward) {
		// CHARACTER and unlisted categories keep the icon's current sprite and scale.
		// SetNativeSize still runs for every category.
		switch(reward.category) {
		case ItemCategory.CHARACTER:
			break;
		case ItemCategory.TICKET:
			icon.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Common, reward, string.Empty);
			icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			break;
		case ItemCategory.CURRENCY:
			icon.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Common, reward, string.Empty);
			icon.transform.localScale = Vector3.one;
			break;
		case ItemCategory.EFFECT:
			icon.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Boost, reward, string.Empty);
			icon.transform.localScale = Vector3.one;
			break;
		case ItemCategory.MATERIAL:
			icon.overrideSprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
			icon.transform.localScale = new Vector3(.5f, .5f, .5f);
			break;
		default:
			break;
		}
		icon.SetNativeSize();
	}
}
