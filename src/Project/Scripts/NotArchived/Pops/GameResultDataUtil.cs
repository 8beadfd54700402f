/*
 * Collects the item ids of the boosters used in the current play, returning null rather than an
 * empty list when no booster list is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameResultDataUtil
{
	public GameResultDataUtil ()
	{
	}

	public static List<int> GetBoosterIds()
	{
		List<int> boosterIds = null;

		if(InGameParameters.BoostItemList != null){
			boosterIds = new List<int> ();

			foreach(LRBoostItem boostItem in InGameParameters.BoostItemList){
				boosterIds.Add (boostItem.itemId);
			}
		}

		return boosterIds;
	}
}
