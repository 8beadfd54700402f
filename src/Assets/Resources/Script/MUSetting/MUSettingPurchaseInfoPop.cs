/*
 * Shows the player's paid and free amounts of four currencies: ruby, coin, heart and key. Show
 * first requests the amounts from the server. The popup opens and fills its eight labels only
 * inside the response callback, so it stays hidden until a response arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSettingPurchaseInfoPop : UEPopup
{
	[SerializeField]
	private Text rubyPaidValueText;
	[SerializeField]
	private Text rubyFreeValueText;
	[SerializeField]
	private Text coinPaidValueText;
	[SerializeField]
	private Text coinFreeValueText;
	[SerializeField]
	private Text heartPaidValueText;
	[SerializeField]
	private Text heartFreeValueText;
	[SerializeField]
	private Text keyPaidValueText;
	[SerializeField]
	private Text keyFreeValueText;

	public static void ShowPop()
	{
		MUSettingPurchaseInfoPop pop = LRUIManager.GetInstantiateComponent<MUSettingPurchaseInfoPop>(UIComponents.MENU_SETTING_PUCHASEINFO_POP);
		pop.Show();
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	new public void Show()
	{
		// base.Show runs inside the callback, so the popup appears only once the amounts are known
		// and never shows empty labels.
		LRServerAPI.GetCurrencyItem(resp =>
		                            {
			base.Show(DEFAULT_TWEEN_DURATION, true);
			SetData(resp.paidRuby, resp.freeRuby, resp.paidCoin, resp.freeCoin, resp.paidHeart, resp.freeHeart, resp.paidKey, resp.freeKey);
		});
	}

	/// <summary>
	/// The "n0" format adds group separators and drops decimals under the current culture, so
	/// 1234567 becomes "1,234,567".
	/// </summary>
	private void SetData(int paidRuby, int freeRuby, int paidCoin, int freeCoin, int paidHeart, int freeHeart, int paidKey, int freeKey)
	{
		rubyPaidValueText.text = paidRuby.ToString("n0");
		rubyFreeValueText.text = freeRuby.ToString("n0");
		coinPaidValueText.text = paidCoin.ToString("n0");
		coinFreeValueText.text = freeCoin.ToString("n0");
		heartPaidValueText.text = paidHeart.ToString("n0");
		heartFreeValueText.text = freeHeart.ToString("n0");
		keyPaidValueText.text = paidKey.ToString("n0");
		keyFreeValueText.text = freeKey.ToString("n0");
	}
}
