/*
 * Editor-side mission position writing its transform plus "DropMissionCategory" for
 * MapObjectIngameMissionPosData; m_Instance is not written.
 */
using UnityEngine;

public class MapObjectIngameMissionPos : MapObjectFile
{
	[UnityEngine.SerializeField]
	private int m_DropMissionCategory;

	[SerializeField]
	protected Transform m_Instance;

	public override MapObjectTypeID GetTypeID()
	{
		return MapObjectTypeID.MapObjectIngameMissionPos_ID;
	}

	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);
		writer.AddInt("DropMissionCategory", m_DropMissionCategory);
	}
}
