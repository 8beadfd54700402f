/*
 * Drives one booster toggle on the ready screen. It finds the account's booster record matching
 * the serialized type and shows it as locked or unlocked, with a free count or a price, and a
 * click toggles selection. Selecting a paid booster takes its price, discounted if a sale applies,
 * from the account's tCoin or tRuby. Deselecting, Restore or OnDisable adds it back, so selection
 * state and those balances move together. A sale price applies while a BOOST_ITEM game event for
 * the item is within its time window; Update rechecks this once per second and reprices when it
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// 준비창 부스터 아이템.
public class MUCommonReadyPopBoostItem : MonoBehaviour {
	// Instance Variables ------------------------------------------
	[SerializeField]
	private LRBoosterType boosterType;
	[SerializeField]
	private CanvasGroup countCanvasGroup;
	[SerializeField]
	private Image iconImage;
	[SerializeField]
	private GameObject iconFree;
	[SerializeField]
	private GameObject iconCherry;
	[SerializeField]
	private GameObject iconRuby;
	[SerializeField]
	private Text count;
	[SerializeField]
	private GameObject eventMark;
	[SerializeField]
	private STweenAlpha checkedTweenAlpha;
	[SerializeField]
	private Sprite offSprite;
	[SerializeField]
	private Sprite onSprite;
	[SerializeField]
	private UEButton button;
	[SerializeField]
	private Animator unLockAnimator;
	[SerializeField]
	private ParticleSystem unLockEffect;
	private LRBoostItem boostItem;
	/// <summary>
	/// True only while selected; for paid items it also means the price is currently deducted from
	/// tCoin or tRuby, which Restore and HideChecked rely on to refund once.
	/// </summary>
	private bool isChecked = false;
	/// <summary>
	/// Active sale event for this item, or null; when non-null every price shown, charged or
	/// refunded is the discounted one.
	/// </summary>
	private LRGameEvent eventInfo = null;
	private Text descText;

	// 소모된 돈 혹은 루비.
	private int spentPaidCoin;
	private int spentFreeCoin;

	/// <summary>
	/// Whole second of level time last handled by Update, so the event-expiry check runs at most
	/// once per second.
	/// </summary>
	private int lastSecond;
	
	
	// Properties --------------------------------------------------
	public LRBoostItem BoostItem {
		get {
			return boostItem;
		}
	}

	public LRBoosterType BoosterType {
		get {
			return boosterType;
		}
	}

	public bool Checked {
		get {
			return isChecked;
		}
	}

	
	// Methods -----------------------------------------------------
	private void OnDisable() {
		// Refunds any held charge before the item goes inactive, then asks listeners to redraw
		// currency so the display matches the restored balance.
		Restore();
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
	}

	private void Start() {
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateBoostItemState, UpdateBoostItemState);
	}

	private void Update() {
		// The int cast truncates, so 3.2 and 3.9 both give 3 and the body runs only when the whole
		// second changes.
		if ((int)Time.timeSinceLevelLoad != lastSecond) {
			lastSecond = (int)Time.timeSinceLevelLoad;
			if (eventInfo != null && !GameInfoManager.OnTime(eventInfo.pStart, eventInfo.pEnd)) {
				// When a sale ends while selected, the refund must use the discounted price that
				// was charged, so Restore runs before eventInfo is cleared; ShowChecked then
				// charges again at full price, or shows the buy popup if the balance falls short.
				if (isChecked) {
					Restore();
					eventInfo = null;
					SetData();
					ShowChecked();
				} else {
					eventInfo = null;
					SetData();
				}
			}
		}
	}

	private void OnDestroy() {
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateBoostItemState, UpdateBoostItemState);
	}

	// 자신을 클릭할 때 호출.
	public void OnClick() {
		// Locked boosters only show a toast and never change selection or balances.
		if (GetLocked()) {
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.MSG_CAN_USE_NEXT_TIME), 1.5f);
			return;
		}

		// The shared description text switches between the generic select prompt and this
		// booster's own description.
		if (isChecked) {
			HideChecked();
			descText.text = LRLocalize.GetText(LRLanguage.TextType.TH_MSG_SELECT_BOOSTER);
		} else {
			ShowChecked();
			descText.text = boostItem.desc;
		}
	}

	/// <summary>
	/// Sets the description text that OnClick writes to, so it must run first; if no record matches
	/// boosterType, boostItem stays null. isAutoSet selects at once, charging paid items.
	/// </summary>
	public void Init(Text descText, bool isAutoSet) {
		this.descText = descText;

		// 서버로부터 얻은 부스트 아이템 정보를 이용해서 초기화를 진행.
		foreach (LRBoostItem item in GameInfoManager.GetAccount().boostItems) {
			if (item.boosterType == boosterType) {
				boostItem = item;
				SetData();
				break;
			}
		}

		if (isAutoSet) {
			ShowChecked();
		}
	}

	// 모든 선택을 해제한다.
	public void ClearSelect() {
		// Deselects through HideChecked, so a paid price is refunded; does nothing when not
		// selected.
		if (isChecked) {
			HideChecked();
		}
	}

	/// <summary>
	/// Plays the unlock animation and effect, waits 0.52 seconds, then switches visuals to the
	/// unlocked look the same way SetData does, reusing the current eventInfo without looking the
	/// sale up again.
	/// </summary>
	public IEnumerator ShowUnlock() {
		if (unLockAnimator != null) {
			unLockAnimator.Play("Play");
		}

		if (unLockEffect != null) {
			unLockEffect.Play(true);
		}

		yield return new WaitForSeconds(0.52f);

		unLockAnimator.gameObject.SetActive(false);
		countCanvasGroup.alpha = 1f;
		iconImage.sprite = onSprite;
		iconImage.SetNativeSize();
		button.interactable = true;

		// A positive amount means owned copies, shown as a count; otherwise the price is shown
		// with the coin or ruby icon.
		var free = boostItem.amount > 0;
		iconFree.SetActive(free);
		iconCherry.SetActive(!free && boostItem.payType == PayType.GAME_MONEY);
		iconRuby.SetActive(!free && boostItem.payType == PayType.RUBY);
		// The sale price subtracts a truncated discount: with price 100 and a rate of 0.25 the
		// discount is (int)25.0 = 25, giving 75.
		var price = eventInfo == null ? boostItem.price : boostItem.price - (int)(boostItem.price * LRGameEvent.BOOST_ITEM_SALE_RATE);
		count.text = free ? boostItem.amount.ToString() : price.ToString();
	}

	/// <summary>
	/// Refunds the held charge without changing visuals or firing the currency event, so callers
	/// that need a redraw must trigger it; free items only clear the flag.
	/// </summary>
	public void Restore() {
		if (isChecked) {
			var free = boostItem.amount > 0;
			if (!free) {
				var price = eventInfo == null ? boostItem.price : boostItem.price - (int)(boostItem.price * LRGameEvent.BOOST_ITEM_SALE_RATE);
				// 상점 정보를 원복.
				if (boostItem.payType == PayType.GAME_MONEY) {
					GameInfoManager.GetAccount().tCoin += price;
				} else if (boostItem.payType == PayType.RUBY) {
					GameInfoManager.GetAccount().tRuby += price;
				}
			}

			isChecked = false;
		}
	}

	// 정보 설정.
	private void SetData() {
		if (boosterType == LRBoosterType.NONE) {
			return;
		}

		// Locked state hides the count and event mark, shows the unlock animator object and the
		// off sprite, and disables the button.
		var locked = GetLocked();
		if (locked) {
			eventMark.SetActive(false);
			countCanvasGroup.alpha = 0f;
			if (unLockAnimator != null) {
				unLockAnimator.gameObject.SetActive(true);
			}
			iconImage.sprite = offSprite;
			iconImage.SetNativeSize();
			button.interactable = false;
		} else {
			// 해당 아이템이 이벤트 중인지 확인.
			eventInfo = GameInfoManager.GetGameEvent(GameEventCategory.BOOST_ITEM, boostItem.itemId);
			if (eventInfo != null && !GameInfoManager.OnTime(eventInfo.pStart, eventInfo.pEnd)) {	// 시간이 지났다면.
				eventInfo = null;
			}

			eventMark.SetActive(eventInfo != null);
			countCanvasGroup.alpha = 1f;
			if (unLockAnimator != null) {
				unLockAnimator.gameObject.SetActive(false);
			}
			iconImage.sprite = onSprite;
			iconImage.SetNativeSize();
			button.interactable = true;

			var free = boostItem.amount > 0;
			iconFree.SetActive(free);
			iconCherry.SetActive(!free && boostItem.payType == PayType.GAME_MONEY);
			iconRuby.SetActive(!free && boostItem.payType == PayType.RUBY);
			var price = eventInfo == null ? boostItem.price : boostItem.price - (int)(boostItem.price * LRGameEvent.BOOST_ITEM_SALE_RATE);
			count.text = free ? boostItem.amount.ToString() : price.ToString();
		}
	}

	// 아이템이 선택됨을 표시한다.
	private void ShowChecked() {
		// A free item previews using one copy, so 3 owned shows 2, and it is selected without any
		// charge.
		var free = boostItem.amount > 0;
		var price = eventInfo == null ? boostItem.price : boostItem.price - (int)(boostItem.price * LRGameEvent.BOOST_ITEM_SALE_RATE);
		count.text = free ? (boostItem.amount - 1).ToString() : price.ToString();
		if (!free) {
			if (boostItem.payType == PayType.GAME_MONEY) {
				// If coin covers the item price, the check mark fades in, the price leaves tCoin
				// and a currency event redraws; otherwise a popup offers the coin shop and
				// selection stays off.
				if (GameInfoManager.GetAccount().coin >= boostItem.price) {
					checkedTweenAlpha.Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
					isChecked = true;
					
					// 상점 정보를 갱신시켜준다.
					GameInfoManager.GetAccount().tCoin -= price;

					UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
				} else {
					MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.COIN_IS_NOT_ENOUGH_WANT_BUY), () => {
						MUCommonShopPop.ShowShop(MUShopTabType.COIN, 40f);
					}, () => {});
				}
			} else if (boostItem.payType == PayType.RUBY) {
				// Same flow as the coin branch, using ruby, tRuby and the ruby shop tab.
				if (GameInfoManager.GetAccount().ruby >= boostItem.price) {
					checkedTweenAlpha.Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
					isChecked = true;

					// 상점 정보를 갱신시켜준다.
					GameInfoManager.GetAccount().tRuby -= price;

					UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
				} else {
					MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), () => {
						MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f);
					}, () => {});
				}
			}
		} else {
			checkedTweenAlpha.Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
			isChecked = true;
		}
	}

	// 아이템이 선택되지 않았음을 표시한다.
	private void HideChecked() {
		// Restores the unselected count, refunds with the same price formula ShowChecked charged
		// and fades the mark out; unlike Restore it also redraws and fires the currency event for
		// paid items.
		var free = boostItem.amount > 0;
		var price = eventInfo == null ? boostItem.price : boostItem.price - (int)(boostItem.price * LRGameEvent.BOOST_ITEM_SALE_RATE);
		count.text = free ? boostItem.amount.ToString() : price.ToString();
		// 상점 정보를 원복.
		if (!free) {
			if (boostItem.payType == PayType.GAME_MONEY) {
				GameInfoManager.GetAccount().tCoin += price;
			} else if (boostItem.payType == PayType.RUBY) {
				GameInfoManager.GetAccount().tRuby += price;
			}

			UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
		}

		checkedTweenAlpha.Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
		isChecked = false;
	}

	/// <summary>
	/// START_RUSH stays locked while CheckTutorial reports its tutorial or it is not done; the
	/// three listed types unlock once MENU_COND_CLEAR_EP_MISSION is done; all other types are never
	/// locked.
	/// </summary>
	private bool GetLocked() {
		switch (boosterType) {

		case LRBoosterType.START_RUSH:
			return LRTutorialManager.CheckTutorial(LRTutorialType.MENU_COND_READY_OPEN_START_DASH) || !LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_COND_READY_OPEN_START_DASH);
		
		case LRBoosterType.BOSS_DOUBLE_ATTACK:
		case LRBoosterType.HP_UP:
		case LRBoosterType.INCREASE_DURATION:
			return !LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_COND_CLEAR_EP_MISSION);
			
		}

		return false;
	}
	
	/// <summary>
	/// Rebinds to the account's current record for this type and redraws while keeping isChecked;
	/// reached through the event registered in Start.
	/// </summary>
	private void UpdateBoostItemState(UIEventManager.EVENTTYPE type, params EventParam[] pars) {
		foreach (LRBoostItem item in GameInfoManager.GetAccount().boostItems) {
			if (item.boosterType == boosterType) {
				boostItem = item;
				SetData();
				break;
			}
		}
	}
}
