/*
 * Shows the player's materials that have a positive amount in a scrolling grid, or a nothing
 * message when there are none. Show starts the tween and builds the list. Once the tween
 * completes, the list is built again and the popup subscribes to material state changes,
 * rebuilding on each event until it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MUCommonInventoryPop : UEPopup
{
	[SerializeField]
	private UEListContainer listContainer;
	[SerializeField]
	private GameObject nothingMessge;
	private List<LRMaterial> treasureList;
	private int count;
	public static void ShowPop()
	{
		MUCommonInventoryPop instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonInventoryPop>(UIComponents.MENU_CM_INVENTORY_POP);
		instantiateComponent.Show();
	}
	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);
		this.SetList();
		// The listener is registered only after the show completes. OnDestroy removes it with a
		// new delegate for the same method and target, which compares equal to the registered one.
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateMaterialState, new UIEventManager.EventDelegate(this.UpdateTreasureState));
	}
	private void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateMaterialState, new UIEventManager.EventDelegate(this.UpdateTreasureState));
	}
	public void OnClickClose()
	{
		if (!this.CompleteShow)
		{
			return;
		}
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void UpdateList()
	{
		this.Initialize();
	}
	public void Show()
	{
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.Initialize();
		LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_INVENTORY_POP);
	}
	private void UpdateTreasureState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		this.Initialize();
	}
	private void Initialize()
	{
		this.treasureList = new List<LRMaterial>();
		// Amounts of zero or less are left out, so sold-out materials disappear on the next
		// rebuild.
		foreach (LRMaterial current in GameInfoManager.GetAccount().materials)
		{
			if (current.amount > 0)
			{
				this.treasureList.Add(current);
			}
		}
        this.nothingMessge.SetActive(this.treasureList.Count == 0);
        this.SetList();
	}
	private void SetList()
	{
		int count = this.treasureList.Count;
		int countPerLine = this.listContainer.CountPerLine;
		// The grid gets one extra line of blank cells. With 7 materials and 4 per line, 11 cells
		// are requested, and indexes 7 to 10 receive null, which hides them.
		this.listContainer.InitListData(count + countPerLine, delegate(int index, GameObject item)
		{
			if (index >= count)
			{
				item.GetComponent<MUCommonInventoryItem>().Treasure = null;
			}
			else
			{
				item.GetComponent<MUCommonInventoryItem>().Treasure = this.treasureList[index];
			}
		});
	}
}
