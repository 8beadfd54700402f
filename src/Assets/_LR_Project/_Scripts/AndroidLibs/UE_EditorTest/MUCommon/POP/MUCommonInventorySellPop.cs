/*
 * Lets the player choose how many of one material to sell and sends the sale to the server. Show
 * reads the material by id, fills the view and then opens the popup. The plus, minus and all
 * buttons change sellCount and redraw through SetData, which also drives the embedded item cell.
 * After a successful sale the count returns to 1, and the popup either closes or redraws.
 */
using UnityEngine;
using UnityEngine.UI;
public class MUCommonInventorySellPop : UEPopup
{
	[SerializeField]
	private MUCommonInventoryItem item;
	[SerializeField]
	private Text treasureNameText;
	[SerializeField]
	private Text possesionCountText;
	[SerializeField]
	private Text curSellCountText;
	[SerializeField]
	private Text maxSellCountText;
	[SerializeField]
	private Text obtainCoinCountText;
	[SerializeField]
	private GameObject minusEnabledButton;
	[SerializeField]
	private GameObject minusdisabledButton;
	[SerializeField]
	private GameObject plusEnabledButton;
	[SerializeField]
	private GameObject plusdisabledButton;
	private LRMaterial treasure;
	/// <summary>
	/// sellCount stays between 1 and the material's amount. It starts at 1 and is reset to 1 after
	/// each sale.
	/// </summary>
	private int sellCount = 1;
	public static void ShowPop(int treasureId)
	{
		MUCommonInventorySellPop instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonInventorySellPop>(UIComponents.MENU_CM_INVENTORY_SELL_POP);
		instantiateComponent.Show(treasureId);
	}
	public void Show(int treasureId)
	{
		this.treasure = GameInfoManager.GetMaterialById(treasureId);
		this.SetData();
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void OnClickClose()
	{
		if (!this.CompleteShow)
		{
			return;
		}
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void OnClickAll()
	{
		this.sellCount = this.treasure.amount;
		this.SetData();
	}
	public void OnClickSell()
	{
		LRServerAPI.SellMaterials(this.treasure.itemId, this.sellCount, delegate(ResSellMaterials resp)
		{
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.TR_COMPLETE_SALE), 1.5f);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_collect_reward));
			this.sellCount = 1;
			// The popup does not lower treasure.amount itself. It closes only if the amount reads
			// 0 when this callback runs; otherwise it redraws with the current amount.
			if (this.treasure.amount == 0)
			{
				base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
			}
			else
			{
				this.SetData();
			}
		});
	}
	public void IncreaseAmount()
	{
		// These equality checks bound the count: plus stops at amount and minus stops at 1.
		if (this.sellCount == this.treasure.amount)
		{
			return;
		}
		this.sellCount++;
		this.SetData();
	}
	public void DecreaseAmount()
	{
		if (this.sellCount == 1)
		{
			return;
		}
		this.sellCount--;
		this.SetData();
	}
	private void SetData()
	{
		this.item.Treasure = this.treasure;
		this.treasureNameText.text = this.treasure.name;
		this.possesionCountText.text = this.treasure.amount.ToString();
		this.curSellCountText.text = this.sellCount.ToString();
		this.maxSellCountText.text = string.Format("/{0}", this.treasure.amount);
		// The coins shown are sellCount times price, formatted with group separators; for example,
		// 3 at a price of 400 shows 1,200 under an English culture.
		this.obtainCoinCountText.text = (this.sellCount * this.treasure.price).ToString("n0");
		// Each enabled/disabled button pair is exclusive, so exactly one of each pair is active
		// while sellCount stays in range.
		this.minusEnabledButton.SetActive(this.sellCount > 1);
		this.minusdisabledButton.SetActive(this.sellCount == 1);
		this.plusEnabledButton.SetActive(this.sellCount < this.treasure.amount);
		this.plusdisabledButton.SetActive(this.sellCount == this.treasure.amount);
	}
}
