/*
 * Runtime split trigger data that reads back the split type the editor writes as a byte under
 * "SplitType" and exposes it read-only.
 */
using UnityEngine;

public class MapObjectTwoWaySplitTriggerPrefabData : MapObjectPrefabData
{
	eTwoWaySplitType m_TwoWaySplitType;

	public eTwoWaySplitType twoWaySplitType
	{
		get { return m_TwoWaySplitType; }
	}

	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);
		
		m_TwoWaySplitType = (eTwoWaySplitType)reader.GetByte("SplitType");
	}	
	
	public override bool isCanDestroy()
	{
		return false;
	}
}
