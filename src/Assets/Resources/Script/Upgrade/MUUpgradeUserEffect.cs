/*
 * One upgradeable user effect, chosen by userEffectType, whose data is read from the account's
 * userEffects. The button is disabled when the effect is locked or at max level. Upgrading
 * compares coins on the client, calls the server, then redraws and plays the upgrade effect.
 * DISTANCE_POINT, CHERRY_POINT and HEAL_POINT also listen for a matching force-click event, which
 * applies an upgrade locally. OnDestroy removes the same listener that Start added.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUUpgradeUserEffect : MonoBehaviour
{
	[SerializeField]
	private LRUserEffectType userEffectType;
	[SerializeField]
	private Image iconImage;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Text descText;
	[SerializeField]
	private Text valueDescText;
	[SerializeField]
	private Text priceText;
	[SerializeField]
	private Text lockedText;
	[SerializeField]
	private GameObject disabledButton;
	[SerializeField]
	private GameObject enabledButton;
	[SerializeField]
	private ParticleSystem upgradeEffect;
	[SerializeField]
	private Sprite enabledIamge;
	[SerializeField]
	private Sprite diabledImage;

	private LRUserEffect userEffect;

	private void Start() {
		SetData();
		if(userEffectType == LRUserEffectType.DISTANCE_POINT) {
			UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.ForceClickUpgradeScoreButton, ForceClickUpgradeButton);
		}
		if(userEffectType == LRUserEffectType.CHERRY_POINT) {
			UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.ForceClickUpgradeCherryButton, ForceClickUpgradeButton);
		}
		if(userEffectType == LRUserEffectType.HEAL_POINT) {
			UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.ForceClickUpgradeHpButton, ForceClickUpgradeButton);
		}
	}

	private void OnDestroy()
	{
		if(userEffectType == LRUserEffectType.DISTANCE_POINT) {
			UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.ForceClickUpgradeScoreButton, ForceClickUpgradeButton);
		}
		if(userEffectType == LRUserEffectType.CHERRY_POINT) {
			UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.ForceClickUpgradeCherryButton, ForceClickUpgradeButton);
		}
		if(userEffectType == LRUserEffectType.HEAL_POINT) {
			UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.ForceClickUpgradeHpButton, ForceClickUpgradeButton);
		}
	}

	public void OnClickUpgrade()
	{
		if(GameInfoManager.GetAccount().coin >= userEffect.updatePrice){
			// The response is not read; SetData picks up the new level from the account data held
			// by GameInfoManager.
			LRServerAPI.AbilityLevelUp(userEffect.itemId, PayType.GAME_MONEY, resp => {
				SetData();
				PlayUpgrade();
			});
		}else{
			// When coins are short, confirming opens the coin purchase through MUTopState, and
			// cancelling does nothing.
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.COIN_IS_NOT_ENOUGH_WANT_BUY),
				()=>{
				FindObjectOfType<MUTopState>().OnClickCoin();
			}, ()=>{}
			);
		}
	}
	
	private void SetData(){
		// The match is by itemId against the enum's integer value. If nothing matches, userEffect
		// keeps whatever it held before.
		foreach(var effect in GameInfoManager.GetAccount().userEffects){
			if(effect.itemId == (int)userEffectType)
			{
				userEffect = effect;
				break;
			}
		}
		
		// An effect level cannot pass the account level. For example, with account level 5 and
		// effect level 5 it is locked, and the message names level 6.
		bool locked = userEffect.level >= (int)GameInfoManager.GetAccount().level;
		bool maxLevel = userEffect.maxLevel == userEffect.level;
		
		iconImage.overrideSprite = locked ? diabledImage : enabledIamge;
		iconImage.SetNativeSize();
		levelText.text = string.Format("LV. {0}", userEffect.level);
		descText.text = userEffect.desc;
		valueDescText.text = string.Format(userEffect.valueDesc, userEffect.descValue);
		priceText.text = userEffect.updatePrice.ToString("n0");
		disabledButton.SetActive(locked || maxLevel);
		enabledButton.SetActive(!locked && !maxLevel);
		
		// The max level text takes priority over the locked text; when neither applies, lockedText
		// is left unchanged.
		if(maxLevel)
		{
			lockedText.text = LRLocalize.GetText(LRLanguage.TextType.WORD_MAX_LEVEL);
		}
		else if(locked)
		{
			lockedText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.TH_MSG_LOCKED_USER_EFFECT), (int)GameInfoManager.GetAccount().level + 1);
		}
	}
	
	private void PlayUpgrade()
	{
		upgradeEffect.Play(true);
		iconImage.GetComponent<STweenScale>().Begin();
		levelText.GetComponent<STweenScale>().Begin();
		valueDescText.GetComponent<STweenScale>().Begin();
		SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_v_upgrade));
	}

	/// <summary>
	/// Applies one upgrade without a server call: it subtracts the price from the coins, raises the
	/// level by one and stores both in GameInfoManager. It then redraws and plays the effect.
	/// </summary>
	private void ForceClickUpgradeButton(UIEventManager.EVENTTYPE type, params EventParam[] pars) {
		int remainCoin = GameInfoManager.GetAccount().coin - userEffect.updatePrice;
		userEffect.level += 1;
		GameInfoManager.SetCoin(remainCoin);
		GameInfoManager.SetUserEffect(userEffect);
		SetData();
		PlayUpgrade();
	}
}
