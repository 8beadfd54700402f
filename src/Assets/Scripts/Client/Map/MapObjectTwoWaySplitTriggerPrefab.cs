/*
 * Editor-side split trigger that writes its split type as a single byte under "SplitType" after
 * the base data, so the enum's values must fit in a byte.
 */
using UnityEngine;

public class MapObjectTwoWaySplitTriggerPrefab : MapObjectPrefab
{
	[SerializeField]
	protected eTwoWaySplitType m_TwoWaySplitType;

	public override MapObjectTypeID GetTypeID()
	{
		return MapObjectTypeID.MapObjectTwoWaySplitTriggerPrefab_ID;
	}

	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);

		writer.AddByte("SplitType", (byte)m_TwoWaySplitType);
	}

}
