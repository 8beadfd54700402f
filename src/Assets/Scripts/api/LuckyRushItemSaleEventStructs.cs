/*
 * Plain data for an item sale: item, category, decrease rate and amount, start and end time.
 */
using UnityEngine;

/**
 * 아이템 세일 이벤트
 **/

public class LRItemSaleEventInfo {
	public int itemId;
	public ItemCategory category;
	public int decreaseRate;
	public int decreaseAmount;
	public long startTime;
	public long endTime;
}
