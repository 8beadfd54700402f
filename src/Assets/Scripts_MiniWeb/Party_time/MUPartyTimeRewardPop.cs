/*
 * Popup that lists every account material with at least one party time source. Show hides the
 * body, starts the show tween, then fills the list with one treasure item for each matching
 * material.
 */
using System;
using UnityEngine;

public class MUPartyTimeRewardPop : UEPopup
{
	public delegate void DelOnClosePop();

	[SerializeField]
	private Transform treasureContentTransform;

	[SerializeField]
	private GameObject treasureItemPrefab;

	public static void ShowPop()
	{
		LRUIManager.GetInstantiateComponent<MUPartyTimeRewardPop>(UIComponents.MENU_PT_REWARD_POP).Show();
	}

	public void OnClickClose()
	{
		this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}

	public void Show()
	{
		this.popBody.GetComponent<CanvasGroup>().alpha = 0f;
		this.popBody.localScale = Vector3.zero;
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.SetData();
	}

	private void SetData()
	{
		// The inner break stops at the first PARTY_TIME entry, so each material is added once.
		// Items are appended without clearing existing children.
		foreach (LRMaterial current in GameInfoManager.GetAccount().materials)
		{
			foreach (LRGetInfo current2 in current.getInfos)
			{
				if (current2.getType == LRGetType.PARTY_TIME)
				{
					this.AddTreasureToList(current);
					break;
				}
			}
		}
	}

	private void AddTreasureToList(LRMaterial mat)
	{
		// Parented under treasureContentTransform at unit scale; assigning Material then fills its
		// sprites.
		GameObject gameObject = UnityEngine.Object.Instantiate(this.treasureItemPrefab) as GameObject;
		gameObject.GetComponent<RectTransform>().SetParent(this.treasureContentTransform);
		gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
		gameObject.GetComponent<MUPartyTimeRewardTreasureItem>().Material = mat;
	}
}
